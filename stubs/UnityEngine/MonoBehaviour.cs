// Stand-in for UnityEngine.MonoBehaviour (Unity is not available here): messages are called by
// name, and Invoke and coroutines wait on PlayerLoop's clock.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enableSent, started;
        readonly List<(float at, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

        /// <summary>Runs to the first yield at once, as Unity does.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), routine));
        }

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeAfter(methodName, time));

        IEnumerator InvokeAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        public static void print(object message) => Debug.Log(message);

        internal void RunDue()
        {
            foreach (var item in waiting.ToArray())
                if (Time.time >= item.at && waiting.Remove(item))
                    StartCoroutine(item.routine);
        }

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
