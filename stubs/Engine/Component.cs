// Stand-in for the Unity engine's Component, Behaviour and Transform (hierarchy, local and world placement).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(false); }
        /// <summary>
        /// A tag that is not defined just gives false here, where Unity reports an error for it.
        /// </summary>
        public bool CompareTag(string t) { return go.tag == t; }
    }

    public class Behaviour : Component
    {
        internal bool enabledRaw = true;
        internal bool enableSent;   // OnEnable was sent and OnDisable not yet

        public bool enabled
        {
            get { return enabledRaw; }
            set
            {
                if (enabledRaw == value) return;
                enabledRaw = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos); }
            set
            {
                if (parentT == null) { localPos = value; return; }
                Vector3 s = parentT.lossyScale;
                Vector3 v = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                localPos = new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
            }
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scl = lossyScale;
            bool was = go.activeInHierarchy && go.InScene;
            AttachRaw(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
            }
            Engine.ActivationChanged(go, was);
        }

        // re-parent without keeping placement or sending messages
        internal void AttachRaw(Transform p)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
        }
    }
}
