// Stand-in for UnityEngine.Object (Unity is not available here): a destroyed object compares
// equal to null and converts to false, as the scripts' singletons expect.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object o) => base.Equals(o);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>The first component of that type on an active object, or null.</summary>
        public static Object FindObjectOfType(Type type) =>
            PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .FirstOrDefault(type.IsInstanceOfType);

        public static void DontDestroyOnLoad(Object target) =>
            ((target as GameObject) ?? ((Component)target).gameObject).keptOnLoad = true;

        /// <summary>Sends OnDisable where it is due, then removes the object.</summary>
        public static void Destroy(Object target)
        {
            if (target is GameObject go)
            {
                PlayerLoop.objects.Remove(go);
                foreach (var c in go.components.ToArray())
                    Destroy(c);
            }
            else if (target is Component c)
            {
                if (c is MonoBehaviour b && b.enableSent)
                    b.Call("OnDisable");
                c.gameObject.components.Remove(c);
            }
            target.destroyed = true;
        }
    }
}
