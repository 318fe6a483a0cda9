// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. Built-in components that hold
// their values (camera, canvas, renderers, audio, animation, 2D colliders) and 2D raycasts. Plain stand-in, no package behind it.
namespace UnityEngine
{
    // An orthographic camera: screen and world are linear maps of each other (Screen.height pixels = 2 * orthographicSize).
    public class Camera : Behaviour
    {
        internal static Camera s_fallback;

        public float orthographicSize = 5f;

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
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    // A Play plays one burst for one second of game time, as the Animator's states do.
    public class ParticleSystem : Component
    {
        double _playEnd = -1;
        public bool isPlaying { get { return Time.s_time < _playEnd; } }
        public void Play() { _playEnd = Time.s_time + 1; }
        public void Play(bool withChildren) { Play(); }
        public void Stop() { _playEnd = -1; }
        public void Stop(bool withChildren) { Stop(); }
    }

    // A trigger plays a state for one second of game time; the parameters the game sets are not kept (nothing reads them).
    public class Animator : Behaviour
    {
        double _changed;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { _changed = Time.s_time; }
        public bool IsInTransition(int layerIndex) { return false; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = (float)(Time.s_time - _changed) };
        }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    // Legacy animation: a clip plays for one second of game time.
    public class Animation : Behaviour
    {
        double _until = -1;

        public bool isPlaying { get { return Time.s_time < _until; } }

        public bool Play(string animation)
        {
            _until = Time.s_time + 1.0;
            return true;
        }

        public void Stop() { _until = -1; }
    }

    public class AudioSource : Behaviour
    {
        bool _playing;
        double _started;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get { return _playing && (loop || Time.s_time < _started + (clip != null ? clip.length : 0f)); } }

        public void Play()
        {
            _playing = true;
            _started = Time.s_time;
        }

        public void Stop() { _playing = false; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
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
            return new RaycastHit2D { collider = best };
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
