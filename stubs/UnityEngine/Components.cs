// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. Built-in components that hold
// their values (camera, canvas, renderers, audio, animation, 2D colliders) and 2D raycasts. Plain stand-in, no package behind it.
using System.Collections.Generic;

namespace UnityEngine
{
    // An orthographic camera: screen and world are linear maps of each other (Screen.height pixels = 2 * orthographicSize).
    public class Camera : Behaviour
    {
        internal static Camera s_fallback;

        public float orthographicSize = 5f;
        public bool orthographic = true;
        public float fieldOfView = 60f;
        public float depth;
        public Color backgroundColor = Color.black;

        // The first active camera tagged MainCamera, else any active camera, else a camera outside the scene.
        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (GameObject go in Host.AllObjects(false))
                    foreach (Component c in go._components)
                        if (c is Camera cam && cam._enabled)
                        {
                            if (go.tag == "MainCamera") return cam;
                            if (any == null) any = cam;
                        }
                if (any != null) return any;
                if (s_fallback == null)
                {
                    var go = new GameObject("Main Camera", null, true, true) { tag = "MainCamera" };
                    s_fallback = (Camera)go.Attach(typeof(Camera));
                }
                return s_fallback;
            }
        }

        float Unit { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width * 0.5f) * Unit, c.y + (position.y - Screen.height * 0.5f) * Unit, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / Unit + Screen.width * 0.5f, (position.y - c.y) / Unit + Screen.height * 0.5f, position.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    // A Play plays one burst for one second of game time, as the Animator's states do.
    public class ParticleSystem : Component
    {
        double _playEnd = -1;
        public bool isPlaying { get { return Time.s_time < _playEnd; } }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { _playEnd = Time.s_time + 1; }
        public void Play(bool withChildren) { Play(); }
        public void Stop() { _playEnd = -1; }
        public void Stop(bool withChildren) { Stop(); }
        public void Pause() { Stop(); }
        public void Clear() { }
    }

    // Records the parameters the game sets; a state change (trigger or Play) plays for one second of game time.
    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        double _changed;

        public float speed { get; set; } = 1f;
        public string playing { get; private set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) { _values[name] = value; }
        public bool GetBool(string name) { return _values.TryGetValue(name, out object v) && v is bool b && b; }

        public void SetTrigger(string name)
        {
            _values[name] = true;
            _changed = Time.s_time;
        }

        public void ResetTrigger(string name) { _values.Remove(name); }
        public void SetInteger(string name, int value) { _values[name] = value; }
        public int GetInteger(string name) { return _values.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { _values[name] = value; }
        public float GetFloat(string name) { return _values.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void Play(string stateName) { Play(stateName, 0); }

        public void Play(string stateName, int layer)
        {
            playing = stateName;
            _changed = Time.s_time;
        }

        public bool IsInTransition(int layerIndex) { return false; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { _name = playing, normalizedTime = (float)(Time.s_time - _changed) };
        }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string _name;
        public float normalizedTime { get; internal set; }
        public float length { get { return 1f; } }
        public bool IsName(string name) { return _name == name; }
    }

    // Legacy animation: a clip plays for one second of game time.
    public class Animation : Behaviour
    {
        double _until = -1;
        string _clip;

        public bool playAutomatically { get; set; } = true;
        public bool isPlaying { get { return Time.s_time < _until; } }
        public bool IsPlaying(string name) { return isPlaying && _clip == name; }

        public bool Play() { return Play("default"); }

        public bool Play(string animation)
        {
            _clip = animation;
            _until = Time.s_time + 1.0;
            return true;
        }

        public void Stop() { _until = -1; }
        public void Stop(string name) { if (_clip == name) _until = -1; }
    }

    public class AudioSource : Behaviour
    {
        bool _playing;
        double _started;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get { return _playing && (loop || Time.s_time < _started + (clip != null ? clip.length : 0f)); } }

        public void Play()
        {
            _playing = true;
            _started = Time.s_time;
        }

        public void Stop() { _playing = false; }
        public void Pause() { _playing = false; }
        public void UnPause() { _playing = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, -1); }

        // A point test: the topmost (smallest z, then latest) enabled BoxCollider2D under the origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            BoxCollider2D best = null;
            float bestZ = 0f;
            foreach (GameObject go in Host.AllObjects(false))
                foreach (Component c in go._components)
                {
                    if (!(c is BoxCollider2D box) || !box._enabled) continue;
                    Vector3 p = go._transform.position, s = go._transform.lossyScale;
                    Vector2 center = new Vector2(p.x + box.offset.x * s.x, p.y + box.offset.y * s.y);
                    Vector2 half = new Vector2(Mathf.Abs(box.size.x * s.x) / 2f, Mathf.Abs(box.size.y * s.y) / 2f);
                    if (Mathf.Abs(origin.x - center.x) > half.x || Mathf.Abs(origin.y - center.y) > half.y) continue;
                    if (best == null || p.z <= bestZ)
                    {
                        best = box;
                        bestZ = p.z;
                    }
                }
            return new RaycastHit2D { collider = best, point = origin };
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
