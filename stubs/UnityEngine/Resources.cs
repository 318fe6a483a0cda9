// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. Resources and the asset types.
// Plain stand-in, no package behind it. Assets are placeholder files under Host.ResourcesPath, found by path without
// extension (case-insensitive); LoadAll of a folder is recursive. Extensions: .prefab GameObject, .json/.txt/.bytes TextAsset,
// .sprite Sprite, .spine Spine.Unity.SkeletonDataAsset, .audio AudioClip, .mat Material. An empty file is a blank asset
// named after the file; a stand-in asset type reads its own file through Object.ReadPlaceholder.
// A non-empty .prefab is JSON: { "active": true, "components": [ "TypeName", { "type": "TypeName", "fields": { ... } } ],
// "children": [ { "name": "Child", ... } ], "tag": "Tag" }; a child { "name": "Child", "include": "Folder/File" } is read from that file. A component type is named in full or short (game scripts first, then the
// stand-ins). A field value that is an integer, for an array or List of Unity objects, makes that many blank children
// ("_field0", "_field1" ...) carrying the element type (blank assets of those names for an asset type such as Sprite);
// "@A/B" (or a JSON array of such) binds that child's object or component ("@.." steps up to the parent, as in "@../B");
// for an event field, [ "@A/B/Method" ] are the inspector's calls: the event's value sent to Method of B (SetActive sets it); anything else is converted to the field's type.
// Blank-object rules (Object.cs) run after the fields are set. Loaded prefabs are assets: outside the scene, no Awake;
// Instantiate makes live copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static string s_indexedPath;
        static Dictionary<string, List<string>> s_index;
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static Dictionary<string, Type> s_types;

        internal static void Clear() { s_cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Index().TryGetValue(Key(path), out List<string> files))
                foreach (string f in files)
                {
                    Object o = LoadAs(f, systemTypeInstance);
                    if (o != null) return o;
                }
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string folder = Key(path);
            var list = new List<Object>();
            foreach (var e in Index().OrderBy(e => e.Key, StringComparer.Ordinal))
            {
                if (folder.Length > 0 && !e.Key.StartsWith(folder + "/", StringComparison.Ordinal)) continue;
                foreach (string f in e.Value)
                {
                    Object o = LoadAs(f, systemTypeInstance);
                    if (o != null) list.Add(o);
                }
            }
            return list.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation { _startFrame = Time.s_frameCount };
            Host.s_asyncOps.Add(op);
            return op;
        }

        static string Key(string path) { return path.Replace('\\', '/').Trim('/').ToLowerInvariant(); }

        static Dictionary<string, List<string>> Index()
        {
            string root = Host.ResourcesPath;
            if (s_index != null && s_indexedPath == root) return s_index;
            s_index = new Dictionary<string, List<string>>();
            s_indexedPath = root;
            s_cache.Clear();
            if (!Directory.Exists(root)) return s_index;
            foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                if (AssetType(Path.GetExtension(f)) == null) continue;
                string rel = Path.GetRelativePath(root, f);
                string key = Key(Path.Combine(Path.GetDirectoryName(rel), Path.GetFileNameWithoutExtension(rel)));
                if (!s_index.TryGetValue(key, out List<string> l)) s_index[key] = l = new List<string>();
                l.Add(f);
            }
            return s_index;
        }

        static Type AssetType(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".prefab": return typeof(GameObject);
                case ".json":
                case ".txt":
                case ".bytes": return typeof(TextAsset);
                case ".sprite": return typeof(Sprite);
                case ".audio": return typeof(AudioClip);
                case ".mat": return typeof(Material);
                case ".spine": return typeof(Object).Assembly.GetType("Spine.Unity.SkeletonDataAsset");
                default: return null;
            }
        }

        // The asset in that file if it is (or, for a prefab, carries) the type asked for.
        static Object LoadAs(string file, Type type)
        {
            Type at = AssetType(Path.GetExtension(file));
            if (at == null) return null;
            if (type.IsAssignableFrom(at)) return LoadFile(file, at);
            if (at == typeof(GameObject) && typeof(Component).IsAssignableFrom(type))
                return ((GameObject)LoadFile(file, at)).FindComponent(type);
            return null;
        }

        static Object LoadFile(string file, Type type)
        {
            if (s_cache.TryGetValue(file, out Object o)) return o;
            string name = Path.GetFileNameWithoutExtension(file);
            if (type == typeof(GameObject))
            {
                o = BuildPrefab(file, name);
            }
            else
            {
                o = (Object)Activator.CreateInstance(type, true);
                o._name = name;
                o.ReadPlaceholder(file);
            }
            return s_cache[file] = o;
        }

        // ---- prefab placeholders ----

        static GameObject BuildPrefab(string file, string name)
        {
            string json = File.ReadAllText(file);
            if (json.Trim().Length == 0) return new GameObject(name, null, true, true);
            var todo = new List<KeyValuePair<Component, JObject>>();
            GameObject go = BuildNode(JObject.Parse(json), name, null, todo, file);
            foreach (var t in todo)
                if (t.Value != null) ApplyFields(t.Key, t.Value, file);
            foreach (var t in todo) Object.FillBlanks(t.Key);
            return go;
        }

        static GameObject BuildNode(JObject j, string name, Transform parent, List<KeyValuePair<Component, JObject>> todo, string file)
        {
            if (j["include"] != null)
            {
                // A child kept in its own placeholder file: { "name": "Child", "include": "Folder/File" } (path without .prefab).
                file = Path.Combine(Host.ResourcesPath, (string)j["include"] + ".prefab");
                j = JObject.Parse(File.ReadAllText(file));
            }
            var go = new GameObject(name, parent, (bool?)j["active"] ?? true, true);
            if (j["tag"] != null) go.tag = (string)j["tag"];
            foreach (JToken ct in j["components"] ?? new JArray())
            {
                string typeName = ct.Type == JTokenType.String ? (string)ct : (string)ct["type"];
                Type t = FindType(typeName);
                if (t == null)
                {
                    Debug.LogWarning(file + ": no component type " + typeName);
                    continue;
                }
                Component c = typeof(Transform).IsAssignableFrom(t) ? go._transform : go.Attach(t);
                todo.Add(new KeyValuePair<Component, JObject>(c, ct is JObject o ? o["fields"] as JObject : null));
            }
            foreach (JToken child in j["children"] ?? new JArray())
                BuildNode((JObject)child, (string)child["name"] ?? "GameObject", go._transform, todo, file);
            return go;
        }

        static void ApplyFields(Component c, JObject fields, string file)
        {
            foreach (JProperty p in fields.Properties())
            {
                FieldInfo f = null;
                for (Type t = c.GetType(); t != null && f == null; t = t.BaseType)
                    f = t.GetField(p.Name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f == null)
                {
                    Debug.LogWarning(file + ": " + c.GetType().Name + " has no field " + p.Name);
                    continue;
                }
                Type ft = f.FieldType;
                Type et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
                bool unityElements = et != null && typeof(Object).IsAssignableFrom(et);
                JToken v = p.Value;
                try
                {
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(ft))
                    {
                        // The inspector's calls: "@Path/Method" sends the event's value to that object (SetActive sets it).
                        foreach (string call in v.Values<string>())
                        {
                            int slash = call.LastIndexOf('/');
                            GameObject target = (GameObject)Bind(c, slash < 0 ? "@" : call.Substring(0, slash), typeof(GameObject), file);
                            ((Events.UnityEventBase)f.GetValue(c))._persistent.Add(new KeyValuePair<GameObject, string>(target, call.Substring(slash + 1)));
                        }
                    }
                    else if (unityElements && v.Type == JTokenType.Integer)
                    {
                        int n = (int)v;
                        var items = new List<object>();
                        for (int i = 0; i < n; i++) items.Add(BlankElement(p.Name + i, c._go._transform, et));
                        f.SetValue(c, Collection(ft, et, items));
                    }
                    else if (unityElements && v.Type == JTokenType.Array)
                    {
                        f.SetValue(c, Collection(ft, et, v.Select(e => Bind(c, (string)e, et, file)).ToList()));
                    }
                    else if (v.Type == JTokenType.String && ((string)v).StartsWith("@"))
                    {
                        f.SetValue(c, Bind(c, (string)v, ft, file));
                    }
                    else
                    {
                        f.SetValue(c, v.ToObject(ft));
                    }
                    (c._placeholderFields ??= new HashSet<string>()).Add(f.Name);
                }
                catch (Exception e)
                {
                    Debug.LogWarning(file + ": field " + p.Name + ": " + e.Message);
                }
            }
        }

        // A child carrying the type, or for an asset type (Sprite ...) a blank asset of that name.
        static object BlankElement(string name, Transform parent, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return Object.MakeBlank(name, parent, type);
            var o = (Object)Activator.CreateInstance(type, true);
            o._name = name;
            return o;
        }

        static object Collection(Type ft, Type et, List<object> items)
        {
            if (ft.IsArray)
            {
                Array a = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                return a;
            }
            var l = (IList)Activator.CreateInstance(ft);
            foreach (object o in items) l.Add(o);
            return l;
        }

        // "@A/B": that child (relative to the component's object) as a GameObject, Transform or component (added if missing).
        static object Bind(Component c, string path, Type type, string file)
        {
            Transform t = c._go._transform;
            path = path.Substring(1);
            for (; path == ".." || path.StartsWith("../"); path = path.Substring(Math.Min(3, path.Length)))
                t = t == null ? null : t._parent;
            t = t == null ? null : t.Find(path);
            if (t == null)
            {
                Debug.LogWarning(file + ": no child " + path);
                return null;
            }
            if (type == typeof(GameObject)) return t._go;
            if (typeof(Transform).IsAssignableFrom(type)) return t;
            return t._go.FindComponent(type) ?? (type.IsAbstract ? null : t._go.AddComponent(type));
        }

        static Type FindType(string name)
        {
            if (s_types == null)
            {
                s_types = new Dictionary<string, Type>();
                Assembly game = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Assembly-CSharp");
                if (game == null)
                {
                    try
                    {
                        game = Assembly.Load("Assembly-CSharp");
                    }
                    catch (Exception)
                    {
                    }
                }
                foreach (Assembly a in new[] { game, typeof(Object).Assembly })
                {
                    if (a == null) continue;
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type t in types)
                    {
                        if (!typeof(Component).IsAssignableFrom(t)) continue;
                        s_types.TryAdd(t.FullName, t);
                        s_types.TryAdd(t.Name, t);
                    }
                }
            }
            return s_types.TryGetValue(name, out Type r) ? r : null;
        }
    }

    public class TextAsset : Object
    {
        byte[] _bytes = new byte[0];

        public string text
        {
            get
            {
                int skip = _bytes.Length >= 3 && _bytes[0] == 0xEF && _bytes[1] == 0xBB && _bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(_bytes, skip, _bytes.Length - skip);
            }
        }

        internal override void ReadPlaceholder(string filePath) { _bytes = File.ReadAllBytes(filePath); }

        public override string ToString() { return text; }
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object { }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }
}
