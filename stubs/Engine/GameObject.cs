// Stand-in for the Unity engine's GameObject: components, tag, layer, activation, SendMessage, Find*.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfRaw = true;
        internal bool isPrefab, keep;
        readonly Transform trans;

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag is set that is not defined
        /// in the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            trans = new Transform();
            AttachRaw(trans);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return trans; } }
        public bool activeSelf { get { return activeSelfRaw; } }
        public bool activeInHierarchy { get { return activeSelfRaw && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }
        // in the scene: alive and not (under) a prefab
        internal bool InScene { get { return !destroyed && !trans.root.gameObject.isPrefab; } }

        public void SetActive(bool value)
        {
            if (activeSelfRaw == value) return;
            bool was = activeInHierarchy && InScene;
            activeSelfRaw = value;
            Engine.ActivationChanged(this, was);
        }

        public void SetActiveRecursively(bool value)
        {
            bool was = activeInHierarchy && InScene;
            foreach (GameObject g in Hierarchy()) g.activeSelfRaw = value;
            Engine.ActivationChanged(this, was);
        }

        // this object and all its descendants, depth first
        internal List<GameObject> Hierarchy()
        {
            List<GameObject> list = new List<GameObject>();
            Collect(list);
            return list;
        }
        void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform c in trans.children) c.gameObject.Collect(list);
        }

        internal void AttachRaw(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            // as in Unity, the components a script requires come first
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            AttachRaw(c);
            if (activeInHierarchy) Engine.Activate(new List<GameObject> { this });
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (GameObject g in Hierarchy())
                if (includeInactive || g.activeInHierarchy)
                    foreach (Component c in g.components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public void SendMessage(string methodName) { Send(methodName, false, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Send(methodName, true, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, false, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, true, value, options); }

        void Send(string methodName, bool hasArg, object value, SendMessageOptions options)
        {
            if (destroyed || !activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && Engine.Call(mb, methodName, hasArg, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public static GameObject Find(string name)
        {
            // Only an exact name match is found here, while Unity reads a name containing '/' as a
            // path through the hierarchy.
            foreach (GameObject g in Engine.LiveObjects()) if (g.name == name) return g;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach (GameObject g in Engine.LiveObjects()) if (g.tag == tag) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            // A tag that is not defined gives an empty array here, while Unity throws.
            foreach (GameObject g in Engine.LiveObjects()) if (g.tag == tag) list.Add(g);
            return list.ToArray();
        }
    }
}
