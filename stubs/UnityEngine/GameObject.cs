// A stand-in for the Unity engine, written from what src/ calls: game objects and their components.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;

        /// <summary>In this engine version it switches this object alone, not its children.</summary>
        public bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = (Transform)Attach(new Transform());
            Host.Add(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Awake runs at once when the object is active.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = (T)Attach(new T());
            // Only Awake is called here; Unity also calls OnEnable at once on an enabled behaviour
            // of an active object.
            if (active && component is MonoBehaviour)
                Host.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        /// <summary>The object itself first, then its children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            // Inactive children are searched too in this stub, unlike Unity, whose
            // GetComponentInChildren skips inactive objects unless asked to include them.
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.children.Count; i++)
                found = transform.children[i].gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children)
                child.gameObject.SetActiveRecursively(state);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Renderer renderer
        {
            get { return gameObject.renderer; }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// The engine finds Awake, Start, FixedUpdate, Update, OnGUI, OnDestroy and OnTriggerEnter by
    /// name, whatever their access.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }
    }
}
