// Stand-in for the Unity engine (not rebuilt): objects, components and their life cycle, as far as
// the scripts call them. Host.cs plays the engine's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object target)
        {
            return !ReferenceEquals(target, null);
        }

        /// <summary>
        /// The target's root GameObject survives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Host.kept.Add(Host.Root(target as GameObject ?? ((Component)target).gameObject));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Host.Activate(this, !was);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// On an object active in the hierarchy Awake and OnEnable run at once; else at its first
        /// activation.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy) Host.Wake(behaviour);
            return component;
        }

        /// <summary>
        /// Calls the method, whatever its visibility, on every MonoBehaviour, enabled or not.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Host.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Host.Tree(gameObject, !includeInactive).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
                    Host.Call(behaviour, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName)
        {
            StartCoroutine(methodName, null);
        }

        public void StartCoroutine(string methodName, object value)
        {
            Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName, value));
        }

        public void StopAllCoroutines()
        {
            Host.routines.RemoveAll(r => r.owner == this);
        }

        /// <summary>
        /// Calls the method after the given seconds of game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Host.time + time));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// World positions only: children do not follow a moving parent.
    /// </summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }
    }
}
