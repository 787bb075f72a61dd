// Stand-in for Unity's GameObject: holds components, runs their Awake and OnEnable when active.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            var enabling = value && !activeSelf;
            activeSelf = value;
            // Deactivating calls no OnDisable here, unlike Unity.
            if (enabling)
            {
                components.ToList().ForEach(c => c.Enable());
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                component.Enable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A message nobody receives is dropped silently; Unity logs an error by default.
            components.ToList().ForEach(c => c.Call(methodName, value));
        }

        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return live.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }
    }
}
