// Stand-in for the Spine runtime (spine-csharp, namespace Spine): a plain stand-in with an event clock, nothing drawn.
// Skeleton data holds only animation names, durations and event times (read from .spine placeholder files, see
// SkeletonDataAsset); AnimationState plays and loops them on the frame clock and fires Start, Event, Complete and End.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Spine
{
    public class EventData
    {
        public EventData(string name) { Name = name; }
        public string Name { get; }
        public string name { get { return Name; } }
    }

    public class Event
    {
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }

        public float Time { get; }
        public EventData Data { get; }
        public EventData data { get { return Data; } }
    }

    public class Animation
    {
        internal readonly List<Event> _events = new List<Event>();

        public Animation(string name, float duration)
        {
            Name = name;
            this.duration = duration;
        }

        public string Name { get; }
        public float duration { get; set; }
    }

    public class SkeletonData
    {
        readonly Dictionary<string, Animation> _animations = new Dictionary<string, Animation>();

        public Animation FindAnimation(string animationName)
        {
            // A null name gives null here, and SetAnimation then throws ArgumentException.
            // spine-csharp throws ArgumentNullException for a null name.
            return animationName != null && _animations.TryGetValue(animationName, out Animation a) ? a : null;
        }

        static string s_defaultPath;
        static SkeletonData s_default;

        // The shared defaults, Resources/Spine/default.spine.
        internal static SkeletonData Default
        {
            get
            {
                string path = Path.Combine(Host.ResourcesPath, "Spine", "default.spine");
                if (s_default == null || s_defaultPath != path)
                {
                    s_defaultPath = path;
                    s_default = new SkeletonData();
                    s_default.Read(path);
                }
                return s_default;
            }
        }

        // A skeleton's own placeholder file over the defaults.
        internal static SkeletonData Load(string filePath)
        {
            var d = new SkeletonData();
            foreach (var kv in Default._animations) d._animations[kv.Key] = kv.Value;
            d.Read(filePath);
            return d;
        }

        // { "animations": { "Attack": { "duration": 1.0, "events": { "Attack_Shoot": 0.5 } } } }
        void Read(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return;
            string text = File.ReadAllText(filePath);
            if (string.IsNullOrWhiteSpace(text) || !(JObject.Parse(text)["animations"] is JObject animations)) return;
            foreach (JProperty p in animations.Properties())
            {
                var a = new Animation(p.Name, (float?)p.Value["duration"] ?? 1f);
                if (p.Value["events"] is JObject events)
                    foreach (JProperty e in events.Properties()) a._events.Add(new Event((float)e.Value, new EventData(e.Name)));
                a._events.Sort((x, y) => x.Time.CompareTo(y.Time));
                _animations[p.Name] = a;
            }
        }
    }

    public class Skeleton
    {
        internal object _owner;

        internal Skeleton(SkeletonData data) { this.data = data; }

        public SkeletonData data { get; }

        /// <summary>
        /// Does nothing here. spine-csharp switches the attachments to that skin and throws
        /// ArgumentException for a skin the skeleton data lacks.
        /// </summary>
        public void SetSkin(string skinName) { }

        /// <summary>
        /// Does nothing here. spine-csharp resets each slot's color and attachment to the setup
        /// pose.
        /// </summary>
        public void SetSlotsToSetupPose() { }
    }

    public static class SkeletonExtensions
    {
        /// <summary>
        /// Does nothing here. spine-unity's extension sets the skeleton's tint to the color.
        /// </summary>
        public static void SetColor(this Skeleton skeleton, Color color) { }
    }

    public class TrackEntry
    {
        internal int _track, _pass;
        internal float _time, _last = -1f;
        internal bool _finished;

        internal TrackEntry(int track, Animation animation, bool loop)
        {
            _track = track;
            Animation = animation;
            Loop = loop;
        }

        public Animation Animation { get; }
        public bool Loop { get; set; }
        public float TimeScale { get; set; } = 1f;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start, Complete, End;
        public event TrackEntryEventDelegate Event;

        readonly SkeletonData _data;
        readonly List<TrackEntry> _tracks = new List<TrackEntry>();
        internal bool _dropped;

        internal AnimationState(SkeletonData data) { _data = data; }

        internal TrackEntry GetCurrent(int trackIndex) { return trackIndex < _tracks.Count ? _tracks[trackIndex] : null; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation a = _data.FindAnimation(animationName);
            if (a == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            var entry = new TrackEntry(trackIndex, a, loop);
            TrackEntry old = Put(trackIndex, entry);
            if (old != null) End?.Invoke(old);
            Start?.Invoke(entry);
            return entry;
        }

        internal void ClearTrack(int trackIndex)
        {
            TrackEntry old = Put(trackIndex, null);
            if (old != null) End?.Invoke(old);
        }

        TrackEntry Put(int trackIndex, TrackEntry entry)
        {
            while (_tracks.Count <= trackIndex) _tracks.Add(null);
            TrackEntry old = _tracks[trackIndex];
            _tracks[trackIndex] = entry;
            return old;
        }

        // Moves every track on; fires the events passed, Complete at each loop's end (once for a non-looping one).
        internal void Update(float delta)
        {
            for (int i = 0; i < _tracks.Count; i++)
            {
                TrackEntry e = _tracks[i];
                if (e == null || e._finished) continue;
                e._time += delta * e.TimeScale;
                float dur = e.Animation.duration;
                while (Current(e))
                {
                    float local = e._time - e._pass * dur, to = Math.Min(local, dur);
                    foreach (Event ev in e.Animation._events)
                    {
                        if (ev.Time <= e._last || ev.Time > to) continue;
                        e._last = ev.Time;
                        Event?.Invoke(e, ev);
                        if (!Current(e)) break;
                    }
                    if (!Current(e) || local < dur) break;
                    e._last = dur;
                    Complete?.Invoke(e);
                    if (!e.Loop)
                    {
                        e._finished = true;
                        break;
                    }
                    e._pass++;
                    e._last = -1f;
                    if (dur <= 0f) break;
                }
            }
        }

        bool Current(TrackEntry e) { return !_dropped && e._track < _tracks.Count && _tracks[e._track] == e; }
    }
}
