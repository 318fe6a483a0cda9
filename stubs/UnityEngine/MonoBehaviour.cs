// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. MonoBehaviour lifecycle and coroutines.
// Plain stand-in, no package behind it. Callbacks (Awake, OnEnable, Start, Update ...) are found by name at any access level
// and cached per type; an exception in one is logged with Debug.LogException and the game goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started, _onEnabled, _hasCoroutines;
        internal MethodInfo[] _callbacks;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Life.StartRoutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            if (!Life.CallByName(this, methodName, value, out object r) || !(r is IEnumerator e))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Life.StartRoutine(this, e);
        }

        /// <summary>
        /// Unlike Unity, this stub has no StopCoroutine(string methodName) overload, so a coroutine
        /// started by name can only be stopped through the Coroutine it returned or
        /// StopAllCoroutines.
        /// </summary>
        public void StopCoroutine(IEnumerator routine) { Life.Stop(this, c => c._routine == routine); }
        public void StopCoroutine(Coroutine routine) { Life.Stop(this, c => c == routine); }
        public void StopAllCoroutines() { Life.Stop(this, c => true); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal readonly List<IEnumerator> _stack = new List<IEnumerator>();
        internal object _wait;
        internal int _resumeFrame;
        internal double _until;
        internal bool _done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Scene loads and UnloadUnusedAssets: done on a following frame (see Host).
    public class AsyncOperation : YieldInstruction
    {
        internal string _scene;
        internal int _startFrame;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// A plain event: a handler added after Finish has run is never called in this stub,
        /// whereas Unity calls a handler registered after completion at once.
        /// </summary>
        public event Action<AsyncOperation> completed;

        internal void Finish()
        {
            isDone = true;
            progress = 1f;
            completed?.Invoke(this);
        }
    }

    // No network for the old web class: it is done on the next frame, with empty text.
    public sealed class WWW : YieldInstruction
    {
        public WWW(string url) { }
        public string text { get { return ""; } }
    }

    // The lifecycle: callbacks by name, activation, destruction, coroutines.
    internal static class Life
    {
        internal const int Awake = 0, OnEnable = 1, Start = 2, Update = 3, LateUpdate = 4, FixedUpdate = 5, OnDisable = 6,
            OnDestroy = 7, OnApplicationPause = 8, OnApplicationFocus = 9, OnApplicationQuit = 10;
        static readonly string[] s_names = { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "FixedUpdate", "OnDisable",
            "OnDestroy", "OnApplicationPause", "OnApplicationFocus", "OnApplicationQuit" };
        static readonly Dictionary<Type, MethodInfo[]> s_cache = new Dictionary<Type, MethodInfo[]>();

        internal static bool Has(MonoBehaviour mb, int which) { return Callbacks(mb)[which] != null; }

        static MethodInfo[] Callbacks(MonoBehaviour mb)
        {
            if (mb._callbacks != null) return mb._callbacks;
            Type type = mb.GetType();
            if (!s_cache.TryGetValue(type, out MethodInfo[] r))
            {
                r = new MethodInfo[s_names.Length];
                for (int i = 0; i < r.Length; i++) r[i] = FindMethod(type, s_names[i], i == OnApplicationPause || i == OnApplicationFocus ? 1 : 0);
                s_cache[type] = r;
            }
            return mb._callbacks = r;
        }

        // The most derived method of that name (any access), with that many parameters (-1: none or one).
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (parameters < 0 ? n <= 1 : n == parameters) return m;
                }
            return null;
        }

        internal static object Call(MonoBehaviour mb, int which, object arg = null)
        {
            MethodInfo m = Callbacks(mb)[which];
            return m == null ? null : Invoke(m, mb, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // SendMessage and StartCoroutine(string): a method by name, the value converted to its parameter.
        internal static bool CallByName(MonoBehaviour mb, string name, object value, out object result)
        {
            result = null;
            MethodInfo m = FindMethod(mb.GetType(), name, value == null ? 0 : 1) ?? FindMethod(mb.GetType(), name, -1);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                object v = value;
                if (v == null) v = pt.IsValueType ? Activator.CreateInstance(pt) : null;
                else if (!pt.IsInstanceOfType(v))
                {
                    try
                    {
                        v = pt.IsEnum ? Enum.Parse(pt, v.ToString(), true) : Convert.ChangeType(v, pt, CultureInfo.InvariantCulture);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(name + ": can't pass " + value + " as " + pt.Name + " (" + e.Message + ")");
                        return true;
                    }
                }
                args = new[] { v };
            }
            result = Invoke(m, mb, args);
            return true;
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (!mb._awoken)
            {
                mb._awoken = true;
                Call(mb, Awake);
                // as Unity does while a script initializes
                if (!mb._destroyed) Call(mb, OnApplicationPause, false);
            }
            if (mb._enabled && !mb._onEnabled && !mb._destroyed && mb._go.activeInHierarchy)
            {
                mb._onEnabled = true;
                Call(mb, OnEnable);
            }
        }

        // The object just became active in the scene: Awake (first time) and OnEnable down the tree.
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb && !mb._destroyed) Awaken(mb);
            }
            foreach (Transform t in go._transform._children.ToArray())
                if (t._go._activeSelf && t._go.activeInHierarchy) Activate(t._go);
        }

        // The object just became inactive: OnDisable down the tree; its coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (mb._onEnabled)
                {
                    mb._onEnabled = false;
                    Call(mb, OnDisable);
                }
                Stop(mb, co => true);
            }
            // a child switched off by the OnDisable above still gets its own OnDisable, as in Unity
            foreach (Transform t in go._transform._children.ToArray())
                Deactivate(t._go);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb._go == null || !mb._go.activeInHierarchy) return;
            if (mb._enabled) Awaken(mb);
            else if (mb._onEnabled)
            {
                mb._onEnabled = false;
                Call(mb, OnDisable);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                CallOnDestroy(go);
                Transform t = go._transform;
                if (t._parent != null) t._parent._children.Remove(t);
                else Host.s_roots.Remove(t);
                MarkDestroyed(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb._onEnabled)
                    {
                        mb._onEnabled = false;
                        Call(mb, OnDisable);
                    }
                    if (mb._awoken) Call(mb, OnDestroy);
                    Stop(mb, co => true);
                }
                c._go._components.Remove(c);
                c._destroyed = true;
            }
            else
            {
                obj._destroyed = true;
            }
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go._components.ToArray())
                if (c is MonoBehaviour mb && mb._awoken && !mb._destroyed) Call(mb, OnDestroy);
            foreach (Transform t in go._transform._children.ToArray()) CallOnDestroy(t._go);
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go._destroyed = true;
            foreach (Component c in go._components)
            {
                c._destroyed = true;
                if (c is MonoBehaviour mb) Stop(mb, co => true);
            }
            foreach (Transform t in go._transform._children) MarkDestroyed(t._go);
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (mb._go == null || !mb._go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { _owner = mb, _routine = routine };
            co._stack.Add(routine);
            mb._hasCoroutines = true;
            Host.s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            if (!mb._hasCoroutines) return;
            foreach (Coroutine co in Host.s_coroutines)
                if (co._owner == (object)mb && which(co)) co._done = true;
        }

        // Runs the coroutine to its next yield; a yielded IEnumerator runs nested at once.
        internal static void Advance(Coroutine co)
        {
            while (!co._done)
            {
                IEnumerator top = co._stack[co._stack.Count - 1];
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co._done = true;
                    return;
                }
                if (co._done) return;
                if (!moved)
                {
                    co._stack.RemoveAt(co._stack.Count - 1);
                    if (co._stack.Count == 0) co._done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co._stack.Add(nested);
                    continue;
                }
                co._wait = y;
                co._resumeFrame = Time.s_frameCount + 1;
                if (y is WaitForSeconds w) co._until = Time.s_time + w._seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co._wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.s_frameCount < co._resumeFrame) return false;
            if (w is WaitForSeconds) return Time.s_time + 1e-6 >= co._until;
            if (w is Coroutine other) return other._done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in Host.s_coroutines.ToArray())
            {
                if (co._done) continue;
                if (co._owner._destroyed || !co._owner._go.activeInHierarchy)
                {
                    co._done = true;
                    continue;
                }
                bool ready;
                try
                {
                    ready = Ready(co, endOfFrame);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co._done = true;
                    continue;
                }
                if (ready) Advance(co);
            }
            Host.s_coroutines.RemoveAll(c => c._done);
        }
    }
}
