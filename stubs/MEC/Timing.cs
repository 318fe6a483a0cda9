// Stand-in for More Effective Coroutines (MovementEffects.Timing): a working replacement, no package behind it.
// IEnumerator<float> coroutines run their first step at once (from the next frame when started inside a running
// coroutine's step, as MEC does), then once a frame on the stand-in's scaled clock,
// from one hidden runner object; the yielded float is the Timing time to resume at.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MovementEffects
{
    /// <summary>
    /// The key is never tied to a routine, so unlike MEC's handles this one cannot find or stop its
    /// coroutine. Only tags or killing all can stop it.
    /// </summary>
    public struct CoroutineHandle
    {
        readonly int _key;
        internal CoroutineHandle(int key) { _key = key; }
    }

    public class Timing : MonoBehaviour
    {
        sealed class Routine
        {
            public IEnumerator<float> It;
            public string Tag;
            public float ResumeAt;
            public bool Dead;
        }

        static Timing s_runner;
        static readonly List<Routine> s_routines = new List<Routine>();
        static float s_localTime;
        static int s_nextKey;
        static bool s_running;

        // Yielded to wait for the next frame.
        public static float WaitForOneFrame { get { return float.NegativeInfinity; } }

        // Yielded to wait that many seconds of scaled time.
        public static float WaitForSeconds(float waitTime) { return s_localTime + waitTime; }

        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine) { return RunCoroutine(coroutine, null); }

        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine, string tag)
        {
            if (coroutine == null) return new CoroutineHandle();
            if (s_runner == null)
            {
                s_routines.Clear();
                s_localTime = 0f;
                var go = new GameObject("[MEC]");
                DontDestroyOnLoad(go);
                s_runner = go.AddComponent<Timing>();
            }
            var r = new Routine { It = coroutine, Tag = tag };
            s_routines.Add(r);
            if (!s_running) Step(r);
            return new CoroutineHandle(++s_nextKey);
        }

        public static int KillCoroutines() { return Kill(null); }

        public static int KillCoroutines(string tag) { return tag == null ? 0 : Kill(tag); }

        static int Kill(string tag)
        {
            int n = 0;
            foreach (Routine r in s_routines)
            {
                if (r.Dead || (tag != null && r.Tag != tag)) continue;
                r.Dead = true;
                n++;
            }
            return n;
        }

        static void Step(Routine r)
        {
            bool running = s_running;
            s_running = true;
            try
            {
                if (!r.It.MoveNext()) r.Dead = true;
                else r.ResumeAt = r.It.Current;
            }
            catch (Exception e)
            {
                r.Dead = true;
                Debug.LogException(e);
            }
            finally
            {
                s_running = running;
            }
        }

        void Update()
        {
            if (s_runner != this) return;
            s_localTime += Time.deltaTime;
            foreach (Routine r in s_routines.ToArray())
                if (!r.Dead && s_localTime >= r.ResumeAt) Step(r);
            s_routines.RemoveAll(r => r.Dead);
        }

        void OnDestroy()
        {
            if (s_runner == this) s_routines.Clear();
        }
    }
}
