// Stand-in for the Unity engine, not the engine: objects, components and the scene hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the whole object of a component at the scene root and returns the clone's component.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject clone = original.gameObject.clone(null);
            clone.transform.position = position;
            Engine.awake(clone);
            return (T)clone.components.Find(c => c.GetType() == original.GetType());
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject may be passed: a component fails this cast with an
            // InvalidCastException, where Unity would remove just that component.
            Engine.doomed.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        // Of the types only RectTransform is taken here; the start adds other components with AddComponent.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            attach(Array.IndexOf(components, typeof(RectTransform)) < 0 ? new Transform() : new RectTransform());
            Engine.roots.Add(transform);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.awake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The new component is not woken, so a MonoBehaviour added to an already active object
            // gets no Awake, Start or Update until a later SetActive(true) wakes it. Unity calls
            // Awake on it at once.
            T component = new T();
            attach(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                    received |= Engine.call(behaviour, methodName);
            }
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        void attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Transform t)
                transform = t;
        }

        internal GameObject clone(Transform parent)
        {
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = new List<Component>();
            foreach (Component component in components)
                copy.attach(component.copy());
            if (parent == null)
                copy.name += "(Clone)";
            copy.transform.parent = parent;
            copy.transform.siblings().Add(copy.transform);
            foreach (Transform child in transform)
                child.gameObject.clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }

        public Transform Find(string n)
        {
            // Only a direct child's name is matched. A path such as a/b, which Unity follows down
            // the hierarchy, gives null here.
            return children.Find(child => child.gameObject.name == n);
        }

        // Positions are kept in world space only, so worldPositionStays changes nothing here.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            siblings().Remove(this);
            parent = p;
            siblings().Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        internal List<Transform> siblings()
        {
            return parent == null ? Engine.roots : parent.children;
        }

        internal override Component copy()
        {
            Transform copy = (Transform)base.copy();
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        internal List<Engine.Routine> routines = new List<Engine.Routine>();

        // Runs the enumerator to its first yield at once; a stopped one continues where it stopped.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { enumerator = routine };
            routines.Add(r);
            Engine.resume(this, r);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            routines.RemoveAll(r => r.enumerator == routine);
        }

        internal override Component copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.copy();
            copy.awoken = copy.started = false;
            copy.routines = new List<Engine.Routine>();
            return copy;
        }
    }
}
