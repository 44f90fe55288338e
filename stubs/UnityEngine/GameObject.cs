// Stand-in for UnityEngine.GameObject (Unity is not available here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Deactivating sends OnDisable to the behaviours it turns off; OnEnable comes
        /// with the next frame.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (var b in PlayerLoop.objects.Where(o => !o.activeInHierarchy).ToArray()
                         .SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
                if (b.enableSent)
                {
                    b.enableSent = false;
                    b.Call("OnDisable");
                }
        }

        public Component AddComponent(Type type)
        {
            // Awake and OnEnable wait for the next PlayerLoop frame here, while Unity runs them
            // inside AddComponent on an active object.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method on every behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour has is skipped silently here, while Unity's SendMessage
            // logs an error by default.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value);
        }
    }
}
