// Stand-in for the Unity engine (not available here): scene objects, prefabs, components and their
// lifecycle, as the game's scripts use them. Host.cs holds the player loop that drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            return Host.Copy((GameObject)original);
        }

        public static void Destroy(Object obj)
        {
            Host.Destroy((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.Objects(false).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject() : this(true) { }

        internal GameObject(bool live)
        {
            transform = new Transform { gameObject = this };
            if (live)
                Host.roots.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; internal set; } = true;

        internal bool Active
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.Active); }
        }

        internal bool Live
        {
            get { return transform.parent == null ? Host.roots.Contains(this) : transform.parent.gameObject.Live; }
        }

        public static GameObject Find(string name)
        {
            return Host.Objects(false).FirstOrDefault(g => g.name == name);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            if (!value)
                Host.Disable(this);
            activeSelf = value;
            Host.Wake(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            components.Add(component);
            Host.Wake(this);
            return component;
        }

        /// <summary>Calls the named handler, private ones too, on every component.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                Host.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    Host.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else
                    Host.roots.Add(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartRoutine(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.UI
{
}
