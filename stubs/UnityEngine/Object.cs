// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. Plain stand-in, no package behind it.
//
// Blank objects, in place of scene and prefab content (the one place these rules live):
// - When a component is added (AddComponent, a prefab placeholder being built, Instantiate), every public or [SerializeField]
//   instance field of a game script whose type is GameObject or a Component type and is still null gets a blank child GameObject named after
//   the field, carrying that type (a GameObject field gets the child itself, a Transform field the child's transform).
// - Built-in (stand-in) component types: the blank child is active. Game script types: the blank child is INACTIVE, so its
//   Awake waits until the game activates it, and a type already on the owner's ancestor chain is left null (no recursion).
// - Serialized arrays and Lists that are null start empty, unless a prefab placeholder gives a count (see Resources.cs).
// - GetComponent<T>() / GetComponent(Type) of a built-in component type the object lacks adds a blank one.
//   GetComponents and the InChildren/InParent lookups never add.
// - A prefab is a blank object named after its file unless its placeholder file says more (see Resources.cs).
//
// Instantiate clones the tree and every component as Unity's serialization does: serialized fields of game scripts
// (public or [SerializeField], plus fields a placeholder set) are copied, all fields of stand-in components; references
// into the cloned tree point at the clones; arrays, Lists and [Serializable] classes are copied; events start empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        int _id = ++s_nextId;
        internal string _name = "";
        internal bool _destroyed;
        internal HashSet<string> _placeholderFields;

        public string name
        {
            get { return this is Component c && (object)c._go != null ? c._go._name : _name; }
            set
            {
                if (this is Component c && (object)c._go != null) c._go._name = value;
                else _name = value;
            }
        }

        public HideFlags hideFlags { get; set; }

        public override string ToString() { return _destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

        public override int GetHashCode() { return _id; }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a._destroyed;
            bool bn = (object)b == null || b._destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // A stand-in asset type reads its placeholder file here (Resources).
        internal virtual void ReadPlaceholder(string filePath) { }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, position, rotation); }

        // Destroy happens at the end of the frame (or after t seconds of game time).
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if ((obj as GameObject ?? (obj as Component)?._go)?._asset == true)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            Host.s_destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_time + t));
        }

        // Only root objects survive a scene load, as in Unity.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?._go;
            if (go != null && go.transform._parent == null) go._dontDestroy = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.AllObjects(false))
                foreach (Component c in go._components)
                    if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (GameObject go in Host.AllObjects(false))
                foreach (Component c in go._components)
                    if (type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

        // ---- cloning ----

        static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?._go;
            if (src == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy._id = ++s_nextId;
                copy._name = original._name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var sources = new List<Component>();
            GameObject root = CloneTree(src, parent, map, sources);
            root._name = src._name + "(Clone)";
            foreach (Component c in sources) CopyFields(c, (Component)map[c], map);

            Transform t = root._transform, s = src._transform;
            if (parent == null)
            {
                t.position = s.position;
                t.rotation = s.rotation;
            }
            if (pos.HasValue) t.position = pos.Value;
            if (rot.HasValue) t.rotation = rot.Value;

            foreach (Component c in sources) FillBlanks((Component)map[c]);
            if (root.activeInHierarchy) Life.Activate(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            var go = new GameObject(src._name, parent, src._activeSelf, false);
            go.tag = src.tag;
            go.layer = src.layer;
            go.hideFlags = src.hideFlags;
            map[src] = go;
            Transform t = go._transform, s = src._transform;
            map[s] = t;
            t._localPosition = s._localPosition;
            t._localRotation = s._localRotation;
            t._localScale = s._localScale;
            if (s is RectTransform rs && t is RectTransform rt)
            {
                rt.sizeDelta = rs.sizeDelta;
                rt.anchorMin = rs.anchorMin;
                rt.anchorMax = rs.anchorMax;
                rt.pivot = rs.pivot;
            }
            foreach (Component c in src._components)
            {
                if (c is Transform) continue;
                map[c] = go.Attach(c.GetType());
                sources.Add(c);
            }
            foreach (Transform child in s._children) CloneTree(child._go, t, map, sources);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst)._enabled = b._enabled;
            foreach (FieldInfo f in Fields(src.GetType(), false))
            {
                bool strict = f.DeclaringType.Assembly != typeof(Object).Assembly;
                if (strict && !IsSerialized(f) && (src._placeholderFields == null || !src._placeholderFields.Contains(f.Name))) continue;
                if (CloneValue(f.GetValue(src), strict, map, 0, out object v)) f.SetValue(dst, v);
            }
            dst._placeholderFields = src._placeholderFields;
        }

        // strict: a game script's value, copied only where Unity would serialize it.
        static bool CloneValue(object v, bool strict, Dictionary<Object, Object> map, int depth, out object r)
        {
            r = v;
            if (v == null) return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object m)) r = m;
                return true;
            }
            if (v is Delegate) return false;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return true;
            if (IsUnityEvent(t))
            {
                var e = (Events.UnityEventBase)Activator.CreateInstance(t, true);
                foreach (KeyValuePair<GameObject, string> call in ((Events.UnityEventBase)v)._persistent)
                    e._persistent.Add(new KeyValuePair<GameObject, string>(map.TryGetValue(call.Key, out Object g) ? (GameObject)g : call.Key, call.Value));
                r = e;
                return true;
            }
            if (depth > 8) return false;
            if (v is Array a)
            {
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (CloneValue(a.GetValue(i), strict, map, depth + 1, out object e)) n.SetValue(e, i);
                r = n;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                    n.Add(CloneValue(e, strict, map, depth + 1, out object x) ? x : null);
                r = n;
                return true;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.FullName.StartsWith("System."))
            {
                object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if ((!strict || IsSerialized(f)) && CloneValue(f.GetValue(v), strict, map, depth + 1, out object x)) f.SetValue(n, x);
                r = n;
                return true;
            }
            return !strict;
        }

        static bool IsUnityEvent(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.Namespace == "UnityEngine.Events") return true;
            return false;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> s_serialized = new Dictionary<Type, FieldInfo[]>();

        // Instance fields declared below the engine's own base classes.
        internal static FieldInfo[] Fields(Type type, bool serializedOnly)
        {
            var cache = serializedOnly ? s_serialized : s_fields;
            if (cache.TryGetValue(type, out FieldInfo[] r)) return r;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!serializedOnly || IsSerialized(f)) list.Add(f);
            return cache[type] = list.ToArray();
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(Transform) || t == typeof(RectTransform);
        }

        // ---- blank objects (rules at the top of this file) ----

        static readonly List<Type> s_blankStack = new List<Type>();

        internal static void FillBlanks(Component c)
        {
            if (c._destroyed || c._go == null) return;
            foreach (FieldInfo f in Fields(c.GetType(), true))
            {
                // Only the game's scripts hold scene content; a built-in component's own references (a toggle's group) stay unset.
                if (f.DeclaringType.Assembly == typeof(Object).Assembly || f.GetValue(c) != null) continue;
                Type ft = f.FieldType;
                if (ft.IsArray)
                {
                    f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    continue;
                }
                if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    f.SetValue(c, Activator.CreateInstance(ft));
                    continue;
                }
                if (!IsBlankable(ft)) continue;
                bool game = ft.Assembly != typeof(Object).Assembly;
                if (game ? OnAncestors(c._go, ft) : s_blankStack.Contains(ft)) continue;
                s_blankStack.Add(ft);
                try
                {
                    f.SetValue(c, MakeBlank(f.Name, c._go._transform, ft));
                }
                finally
                {
                    s_blankStack.RemoveAt(s_blankStack.Count - 1);
                }
            }
        }

        internal static bool IsBlankable(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour));
        }

        // A blank child carrying the type: active for built-in types, inactive for game scripts.
        internal static object MakeBlank(string name, Transform parent, Type type)
        {
            bool game = type.Assembly != typeof(Object).Assembly;
            var child = new GameObject(name, parent, !game, parent._go._asset);
            if (type == typeof(GameObject)) return child;
            if (typeof(Transform).IsAssignableFrom(type)) return child._transform;
            return child.AddComponent(type);
        }

        static bool OnAncestors(GameObject go, Type type)
        {
            for (Transform t = go._transform; t != null; t = t._parent)
                foreach (Component c in t._go._components)
                    if (type.IsInstanceOfType(c)) return true;
            return false;
        }
    }

    public class ScriptableObject : Object { }

    public enum HideFlags { DontSave = 52, HideAndDontSave = 61 }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
