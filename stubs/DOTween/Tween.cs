// Stand-in for DOTween (DG.Tweening): a working replacement, no package behind it. Tweens and sequences advance each frame
// with the stand-in's scaled Time.deltaTime, driven by one hidden runner object; eases, delays, loops, ids, OnComplete,
// sequence callbacks and Kill(complete) behave as the game expects from DOTween.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only a few of DOTween's eases exist in this stub.
    /// </summary>
    public enum Ease { Unset, Linear, OutQuad, InBack, OutBack, Flash, InFlash, OutFlash }

    public abstract class Tween
    {
        internal object _id, _target;
        internal float _delay, _duration;
        internal int _loops = 1;
        internal Ease _ease = Ease.OutQuad;
        internal TweenCallback _onComplete;
        internal bool _killed, _sequenced, _complete, _started;
        float _delayed, _elapsed;
        int _loopsDone;

        internal float FullDuration { get { return _duration * Math.Max(1, _loops); } }

        // Captures start values the first time the tween is reached.
        internal virtual void Startup() { }

        // Applies the tween at a time within one loop (0..duration).
        internal abstract void Apply(float time);

        // Back to the start of a loop (sequences rewind their content).
        internal virtual void Rewind() { }

        internal virtual bool TargetGone() { return _target is UnityEngine.Object o && o == null; }

        // One frame of a running top-level tween; true once it is done.
        internal bool Advance(float dt)
        {
            if (_delayed < _delay)
            {
                _delayed += dt;
                if (_delayed < _delay) return false;
                dt = _delayed - _delay;
            }
            _elapsed += dt;
            return Seek(_elapsed);
        }

        // Goes to that time since the start (after the delay): finishes passed loops, fires OnComplete at the end.
        internal bool Seek(float elapsed)
        {
            if (_complete) return true;
            if (!_started)
            {
                _started = true;
                Startup();
            }
            while (true)
            {
                if (elapsed < (_loopsDone + 1) * _duration)
                {
                    Apply(elapsed - _loopsDone * _duration);
                    return false;
                }
                Apply(_duration);
                if (_killed) return true;
                _loopsDone++;
                if (_loops >= 0 && _loopsDone >= Math.Max(1, _loops))
                {
                    _complete = true;
                    _onComplete?.Invoke();
                    return true;
                }
                Rewind();
                if (_duration <= 0f) return false;
            }
        }

        // Kill(true): jumps to the end and fires the callbacks still due (an endless loop can't complete).
        internal void Complete()
        {
            if (_complete || _killed || _loops < 0) return;
            _delayed = _delay;
            _elapsed = FullDuration;
            Seek(_elapsed);
        }

        // A nested tween goes back to its start when its sequence loops.
        internal void Reset()
        {
            _complete = false;
            _loopsDone = 0;
            if (_started) Apply(0f);
        }
    }

    public abstract class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float At;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Done;
        }

        readonly List<Item> _items = new List<Item>();

        internal Sequence() { }

        internal Sequence Add(float at, Tween t, TweenCallback cb)
        {
            if (t != null)
            {
                // A nested tween's delay becomes part of its place in the sequence.
                t._sequenced = true;
                at += t._delay;
                t._delay = 0f;
                if (t._loops < 0) t._loops = 1;
                _duration = Math.Max(_duration, at + t.FullDuration);
            }
            else
            {
                _duration = Math.Max(_duration, at);
            }
            LastInsert = at;
            int i = _items.Count;
            while (i > 0 && _items[i - 1].At > at) i--;
            _items.Insert(i, new Item { At = at, Tween = t, Callback = cb });
            return this;
        }

        internal float LastInsert { get; private set; }

        internal override void Apply(float time)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                Item it = _items[i];
                if (_killed) return;
                if (it.Done || time < it.At) continue;
                if (it.Callback != null)
                {
                    it.Done = true;
                    it.Callback();
                }
                else
                {
                    it.Done = it.Tween.Seek(Math.Min(time - it.At, it.Tween.FullDuration));
                }
            }
        }

        internal override void Rewind()
        {
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                _items[i].Done = false;
                _items[i].Tween?.Reset();
            }
        }

        internal override bool TargetGone()
        {
            foreach (Item it in _items)
                if (it.Tween != null && it.Tween.TargetGone()) return true;
            return false;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // A value tween: start read from the getter when it begins, eased toward the end value through the setter.
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        readonly DOGetter<T1> _getter;
        readonly DOSetter<T1> _setter;
        readonly T2 _end;
        readonly Func<T1, T2, float, T1> _lerp;
        T1 _start;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, T1> lerp)
        {
            _getter = getter;
            _setter = setter;
            _end = endValue;
            _duration = duration;
            _lerp = lerp;
        }

        internal override void Startup() { _start = _getter(); }

        internal override void Apply(float time)
        {
            if (TargetGone()) return;
            _setter(_lerp(_start, _end, DOTween.Evaluate(_ease, time, _duration)));
        }
    }
}
