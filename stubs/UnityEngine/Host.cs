// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. The host: the player loop, scene
// loading and what the engine reports outward. Plain stand-in, no package behind it. A frame is a fixed 1/60 s step, so a
// run repeats. A frame: Start for new scripts, FixedUpdate (not while timeScale is 0), Update, coroutines, LateUpdate,
// end-of-frame coroutines, destroys, then scene loads and other async operations.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Transform> s_roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> s_destroyQueue = new List<KeyValuePair<Object, double>>();
        internal static readonly List<AsyncOperation> s_asyncOps = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static TextWriter s_output;

        // Where Debug.Log/LogWarning/LogError, print, OpenURL and Quit are written (default: the console).
        public static TextWriter Output
        {
            get { return s_output ?? Console.Out; }
            set { s_output = value; }
        }

        public static List<string> OpenedUrls { get; } = new List<string>();
        public static bool QuitRequested { get; set; }
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Root objects of the scene and of DontDestroyOnLoad, in order (a copy).
        public static List<GameObject> Roots { get { return s_roots.ConvertAll(t => t._go); } }

        // Depth first over the scene; inactive subtrees skipped unless asked for.
        internal static IEnumerable<GameObject> AllObjects(bool includeInactive)
        {
            var stack = new Stack<Transform>();
            for (int i = s_roots.Count - 1; i >= 0; i--) stack.Push(s_roots[i]);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t._go._destroyed || (!includeInactive && !t._go._activeSelf)) continue;
                yield return t._go;
                for (int i = t._children.Count - 1; i >= 0; i--) stack.Push(t._children[i]);
            }
        }

        public static void Reset(string persistentDataPath)
        {
            foreach (Transform t in s_roots) Life.MarkDestroyed(t._go);
            s_roots.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_destroyQueue.Clear();
            s_asyncOps.Clear();
            s_scenes.Clear();
            OpenedUrls.Clear();
            QuitRequested = false;
            Resources.Clear();
            Camera.s_fallback = null;
            Time.s_time = Time.s_unscaledTime = 0;
            Time.s_frameCount = 0;
            Time.s_startUnixTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Time.s_timeScale = 1f;
            Time.s_deltaTime = Time.Frame;
            Random.InitState(Random.DefaultSeed);
            Input.Reset();
            Screen.SetResolution(1920, 1080, true);
            Application.persistentDataPath = persistentDataPath;
            Directory.CreateDirectory(persistentDataPath);
            PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action load) { s_scenes[name] = load; }

        public static void Step()
        {
            Time.s_frameCount++;
            Time.s_deltaTime = Time.Frame * Time.s_timeScale;
            Time.s_time += (double)Time.Frame * Time.s_timeScale;
            Time.s_unscaledTime += Time.Frame;

            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_behaviours.ToArray())
                {
                    if (mb._started || !mb._onEnabled || mb._destroyed) continue;
                    mb._started = true;
                    any = true;
                    if (Life.Call(mb, Life.Start) is System.Collections.IEnumerator e) mb.StartCoroutine(e);
                }
                if (!any) break;
            }
            if (Time.s_timeScale > 0f) Phase(Life.FixedUpdate);
            Phase(Life.Update);
            Life.RunCoroutines(false);
            Phase(Life.LateUpdate);
            Life.RunCoroutines(true);

            var due = s_destroyQueue.FindAll(d => d.Value <= Time.s_time + 1e-6);
            s_destroyQueue.RemoveAll(d => d.Value <= Time.s_time + 1e-6);
            foreach (var d in due) Life.DestroyNow(d.Key);
            s_behaviours.RemoveAll(mb => mb._destroyed);

            foreach (AsyncOperation op in s_asyncOps.ToArray())
            {
                if (op._startFrame >= Time.s_frameCount) continue;
                op.progress = 0.9f;
                if (op._scene != null && !op.allowSceneActivation) continue;
                s_asyncOps.Remove(op);
                if (op._scene != null) LoadScene(op._scene);
                op.Finish();
            }
            Input.EndFrame();
        }

        static void Phase(int which)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (mb._onEnabled && mb._started && !mb._destroyed && Life.Has(mb, which)) Life.Call(mb, which);
        }

        // Frames until that much unscaled time has passed (at least one); stops early once the game asked to quit.
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.Frame - 1e-3));
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        // OnApplicationPause(paused), then OnApplicationFocus(!paused), on every active script.
        public static void Pause(bool paused)
        {
            foreach (int which in new[] { Life.OnApplicationPause, Life.OnApplicationFocus })
                foreach (MonoBehaviour mb in s_behaviours.ToArray())
                    if (mb._awoken && !mb._destroyed && mb._go.activeInHierarchy)
                        Life.Call(mb, which, which == Life.OnApplicationPause ? paused : !paused);
        }

        // Destroys the scene's roots (not DontDestroyOnLoad or HideFlags.DontSave ones) and runs the registered scene set-up.
        internal static void LoadScene(string name)
        {
            if (!s_scenes.TryGetValue(name, out Action load))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered");
                return;
            }
            foreach (Transform t in s_roots.ToArray())
                if (!t._go._dontDestroy && (t._go.hideFlags & HideFlags.DontSave) != HideFlags.DontSave) Life.DestroyNow(t._go);
            s_behaviours.RemoveAll(mb => mb._destroyed);
            load();
            SceneManagement.SceneManager.RaiseLoaded(name);
        }
    }

    // A DontDestroyOnLoad object on which an outside library's stand-in runs its answers on the game loop, a frame after
    // they were queued. Host.Reset destroys it, and with it what the old game world left queued.
    internal class FrameQueue : MonoBehaviour
    {
        readonly Queue<Action> _pending = new Queue<Action>();

        internal static FrameQueue Make(string name)
        {
            GameObject go = new GameObject(name);
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            return go.AddComponent<FrameQueue>();
        }

        internal void Add(Action action) { _pending.Enqueue(action); }

        void Update()
        {
            for (int n = _pending.Count; n > 0; n--) _pending.Dequeue()();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Loads run the scene set-up registered with Host.RegisterScene, on the following frame's end.
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { _scene = sceneName, _startFrame = Time.s_frameCount };
            Host.s_asyncOps.Add(op);
            return op;
        }

        // After the scene's objects had Awake and OnEnable, before their Start.
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void RaiseLoaded(string name)
        {
            sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        }
    }
}
