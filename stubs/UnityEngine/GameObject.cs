// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. GameObject, Component, Behaviour.
// Plain stand-in, no package behind it. Blank-object rules: see Object.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a scene of objects in which each GameObject owns its component list, whose first entry
    /// is always its transform. Objects and their scripts join Host's root and behaviour lists when
    /// made or given components, and activation changes go to Life for the Awake, OnEnable and
    /// disable calls. Component and Behaviour route their lookups and enabled flag back to the
    /// owning object.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal bool _asset;
        internal bool _dontDestroy;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, null, true, false) { }

        // asset: a prefab (or part of one), outside the scene: no lifecycle, no frames.
        internal GameObject(string name, Transform parent, bool active, bool asset)
        {
            _name = name;
            _activeSelf = active;
            _asset = asset;
            // Every object gets a RectTransform, even one made outside any canvas, unlike Unity,
            // where a plain GameObject gets a Transform.
            _transform = new RectTransform();
            _transform._go = this;
            _components.Add(_transform);
            if (parent != null)
            {
                _transform._parent = parent;
                parent._children.Add(_transform);
            }
            else if (!asset)
            {
                Host.s_roots.Add(_transform);
            }
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (_asset || _destroyed) return false;
                for (Transform t = _transform; t != null; t = t._parent)
                    if (!t._go._activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            bool now = activeInHierarchy;
            if (!was && now) Life.Activate(this);
            else if (was && !now) Life.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Awake, then OnEnable, right away when the object is active in the scene.
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return _transform;
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: " + componentType + " can't be added to " + _name);
                return null;
            }
            Component c = Attach(componentType);
            FillBlanks(c);
            if (c is MonoBehaviour mb && activeInHierarchy) Life.Awaken(mb);
            return c;
        }

        // The component alone: no blanks, no lifecycle.
        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c._go = this;
            _components.Add(c);
            if (c is MonoBehaviour mb && !_asset) Host.s_behaviours.Add(mb);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in _components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // When the object has no such component, a type from this engine assembly that
            // IsBlankable accepts is added here and returned, unlike Unity, whose GetComponent
            // returns null in that case.
            if (c == null && type.Assembly == typeof(Object).Assembly && IsBlankable(type) && type != typeof(GameObject)) c = AddComponent(type);
            return c;
        }

        public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }

        public Component[] GetComponents(Type type)
        {
            return _components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            Collect(this, type, includeInactive, list);
            return list.ToArray();
        }

        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go._activeSelf) return;
            foreach (Component c in go._components)
                if (type.IsInstanceOfType(c)) list.Add(c);
            foreach (Transform t in go._transform._children) Collect(t._go, type, includeInactive, list);
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            Component[] all = GetComponentsInParent(type, false);
            return all.Length > 0 ? all[0] : null;
        }

        public Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            for (Transform t = _transform; t != null; t = t._parent)
            {
                if (!includeInactive && !t._go.activeInHierarchy) continue;
                foreach (Component c in t._go._components)
                    if (type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        // Calls the method of that name (any access) on every script of this object; not sent to inactive objects.
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            bool found = false;
            foreach (Component c in _components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb._destroyed) continue;
                if (Life.CallByName(mb, methodName, value, out _)) found = true;
            }
            if (!found)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject _go;

        public GameObject gameObject { get { return _go; } }
        public Transform transform { get { return _go._transform; } }
        public string tag { get { return _go.tag; } set { _go.tag = value; } }

        public T GetComponent<T>() { return _go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return _go.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return _go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return _go.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return _go.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb) Life.EnabledChanged(mb);
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && _go != null && _go.activeInHierarchy; } }
    }
}
