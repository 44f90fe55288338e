// Stand-in for Unity's player loop (Unity is not available here). The host creates a screen's
// objects and sets their fields, as a scene load does; each Frame then sends Awake and OnEnable to
// new active behaviours, Start once to each, then Update and the Invokes and coroutines now due.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            ForEachLive(b =>
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
                if (!b.enableSent)
                {
                    b.enableSent = true;
                    b.Call("OnEnable");
                }
            });
            ForEachLive(b =>
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            });
            ForEachLive(b =>
            {
                if (b.started)
                {
                    b.Call("Update");
                    b.RunDue();
                }
            });
            Input.mouseButtonDown = Input.mouseButtonUp = false;
        }

        static void ForEachLive(Action<MonoBehaviour> step)
        {
            foreach (var b in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
                if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                    step(b);
        }
    }
}
