// Stand-in for DOTween (DG.Tweening): a working replacement, no package behind it. The DOTween entry points, eases, the
// hidden runner that ticks every tween once a frame, and the shortcut/settings extensions the game calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() { return DOTweenRunner.Add(new Sequence()); }

        public static TweenerCore<float, float, object> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return DOTweenRunner.Add(new TweenerCore<float, float, object>(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k));
        }

        public static TweenerCore<Color, Color, object> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return DOTweenRunner.Add(new TweenerCore<Color, Color, object>(getter, setter, endValue, duration,
                (a, b, k) => new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k)));
        }

        public static TweenerCore<Color, Color, object> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return DOTweenRunner.Add(new TweenerCore<Color, Color, object>(getter, setter, new Color(0f, 0f, 0f, endValue), duration,
                (a, b, k) => new Color(a.r, a.g, a.b, a.a + (b.a - a.a) * k)));
        }

        internal static TweenerCore<Vector3, Vector3, object> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, object target)
        {
            var t = DOTweenRunner.Add(new TweenerCore<Vector3, Vector3, object>(getter, setter, endValue, duration,
                (a, b, k) => new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k)));
            t._target = target;
            return t;
        }

        // Kills the running tweens with that id or target; complete=true first jumps them to their end.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in DOTweenRunner.Tweens.ToArray())
            {
                if (t._killed || t._sequenced || !(Equals(t._id, targetOrId) || Equals(t._target, targetOrId))) continue;
                if (complete) t.Complete();
                t._killed = true;
                n++;
            }
            return n;
        }

        // The eased share (0..1, past it for Back) of a tween at that time.
        internal static float Evaluate(Ease ease, float time, float duration)
        {
            if (duration <= 0f) return 1f;
            float t = time / duration;
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InBack:
                    return t * t * ((s + 1f) * t - s);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.Flash:
                case Ease.InFlash:
                case Ease.OutFlash:
                {
                    // DOTween's flash with its default 1.70158 flashes: up to the end value, then part of the way back.
                    int step = (int)Math.Ceiling(t * s);
                    float stepLen = 1f / s;
                    float x = t - stepLen * (step - 1);
                    if (step % 2 == 0) x = stepLen - x;
                    x /= stepLen;
                    return ease == Ease.Flash ? x : ease == Ease.InFlash ? x * x : x * (2f - x);
                }
                // Every ease not handled above, such as InQuad, InOutSine or OutBounce, is treated
                // as OutQuad here, where DOTween gives each its own curve.
                default:
                    return t * (2f - t);
            }
        }
    }

    // The hidden object whose Update ticks every top-level tween (made on the first tween, again after a host reset).
    internal sealed class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner s_runner;
        internal static readonly List<Tween> Tweens = new List<Tween>();

        internal static T Add<T>(T t) where T : Tween
        {
            if (s_runner == null)
            {
                Tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                s_runner = go.AddComponent<DOTweenRunner>();
            }
            Tweens.Add(t);
            return t;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in Tweens.ToArray())
            {
                if (t._killed || t._sequenced) continue;
                if (t.TargetGone())
                {
                    t._killed = true;
                    continue;
                }
                try
                {
                    if (t.Advance(dt)) t._killed = true;
                }
                catch (Exception e)
                {
                    t._killed = true;
                    Debug.LogWarning("DOTween: a tween was killed after an error in it: " + e.GetType().Name + ": " + e.Message);
                }
            }
            Tweens.RemoveAll(t => t._killed || t._sequenced);
        }

        void OnDestroy()
        {
            if (s_runner == this) Tweens.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t._ease = ease == Ease.Unset ? Ease.OutQuad : ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t._onComplete = action;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t._delay = delay;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t._id = id;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t._loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { return s.Add(s._duration, t, null); }
        public static Sequence Join(this Sequence s, Tween t) { return s.Add(s.LastInsert, t, null); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Add(atPosition, t, null); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.Add(s._duration, null, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.Add(atPosition, null, callback); }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t._killed || t._sequenced) return;
            if (complete) t.Complete();
            t._killed = true;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here and in each shortcut below that takes it, where DOTween would
        /// round the tweened values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, object> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition, v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z),
                new Vector3(endValue, 0f, 0f), duration, target);
        }

        public static TweenerCore<Vector3, Vector3, object> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition, v => target.localPosition = new Vector3(target.localPosition.x, v.y, target.localPosition.z),
                new Vector3(0f, endValue, 0f), duration, target);
        }

        public static TweenerCore<Vector3, Vector3, object> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration, target);
        }

        public static TweenerCore<Vector3, Vector3, object> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration, target);
        }

        // Moves to endValue in a straight line while hopping numJumps times jumpPower high.
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            int jumps = Math.Max(1, numJumps);
            var hop = DOTween.To(() =>
            {
                start = target.localPosition;
                return 0f;
            }, k =>
            {
                float f = k * jumps % 1f;
                float up = k >= 1f ? 0f : 4f * f * (1f - f) * jumpPower;
                target.localPosition = new Vector3(start.x + (endValue.x - start.x) * k, start.y + (endValue.y - start.y) * k + up,
                    start.z + (endValue.z - start.z) * k);
            }, 1f, duration).SetEase(Ease.Linear);
            hop._target = target;
            return DOTween.Sequence().Append(hop);
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<float, float, object> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.value, v => target.value = v, endValue, duration);
            t._target = target;
            return t;
        }
    }

    // The inspector-made tween component: its settings are not written here, so playing and pausing it do nothing.
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay() { }
        public void DOPause() { }
    }
}
