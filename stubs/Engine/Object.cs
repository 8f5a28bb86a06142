// Stand-in for the Unity engine's Object: name, destroyed-equals-null, Destroy, Instantiate, FindObjectOfType; plus the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // The root of the hierarchy is marked even when obj is a child; Unity applies
            // DontDestroyOnLoad only to root GameObjects and warns otherwise.
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, position, rotation); }

        public static T FindObjectOfType<T>() { return (T)(object)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.LiveObjects())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // ---- Instantiate: deep copy of a hierarchy with its components ----
        static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // An object with no GameObject gets a shallow field-by-field copy here, whereas
                // Unity copies its serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            List<Component> pairs = new List<Component>();
            GameObject root = CopyTree(src, null, map, made, pairs);
            root.name = src.name + "(Clone)";
            Transform t = root.transform;
            t.localPosition = position;
            t.localRotation = rotation;
            foreach (Component from in pairs) CopyFields(from, (Component)map[from], map);
            if (root.activeInHierarchy) Engine.Activate(made);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map, List<GameObject> made, List<Component> pairs)
        {
            GameObject d = new GameObject(s.name);
            d.activeSelfRaw = s.activeSelf;
            d.tag = s.tag;
            d.layer = s.layer;
            made.Add(d);
            map[s] = d;
            map[s.transform] = d.transform;
            d.transform.localPosition = s.transform.localPosition;
            d.transform.localRotation = s.transform.localRotation;
            d.transform.localScale = s.transform.localScale;
            if (parent != null) d.transform.AttachRaw(parent);
            foreach (Component c in s.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                d.AttachRaw(n);
                if (c is Behaviour b) ((Behaviour)n).enabledRaw = b.enabled;
                map[c] = n;
                pairs.Add(c);
            }
            foreach (Transform child in s.transform.children.ToArray()) CopyTree(child.gameObject, d.transform, map, made, pairs);
            return d;
        }

        static readonly Dictionary<Type, FieldInfo[]> copyFields = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] FieldsToCopy(Type type)
        {
            if (copyFields.TryGetValue(type, out FieldInfo[] found)) return found;
            List<FieldInfo> list = new List<FieldInfo>();
            Assembly engine = typeof(Object).Assembly;
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    bool stub = t.Assembly == engine;   // stand-in components keep all their data
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!Serializable(f.FieldType)) continue;
                    list.Add(f);
                }
            return copyFields[type] = list.ToArray();
        }

        static bool Serializable(Type t)
        {
            // Any struct counts here, while Unity serializes a user-defined struct only when it is
            // marked Serializable; any class marked Serializable also counts here, which includes
            // Dictionary, a type Unity does not serialize.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsSerializable;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in FieldsToCopy(from.GetType()))
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) nl.Add(Remap(e, map));
                return nl;
            }
            // Class instances other than arrays and lists come back as the same reference, so the
            // clone shares them with the original; Unity gives the clone its own copy.
            return v;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type type) { m_Type0 = type; }
    }
}
