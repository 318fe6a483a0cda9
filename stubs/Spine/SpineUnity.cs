// Stand-in for spine-unity (namespace Spine.Unity): a plain stand-in with an event clock, nothing drawn.
// A SkeletonDataAsset is a Resources ".spine" placeholder: JSON { "animations": { name: { "duration": s, "events": { name: s } } } }.
// Animations it lacks, and a renderer with no asset at all, take Resources/Spine/default.spine.
// SkeletonAnimation advances its AnimationState by Time.deltaTime * timeScale each Update; a SkeletonGraphic only holds its
// skeleton (nothing in the game reads a graphic's animation: startingAnimation, startingLoop and timeScale are only held).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        string _file;
        SkeletonData _data;

        internal override void ReadPlaceholder(string filePath)
        {
            _file = filePath;
            _data = null;
        }

        public SkeletonData GetSkeletonData(bool quiet) { return _data ?? (_data = SkeletonData.Load(_file)); }

        public void Clear() { _data = null; }

        internal static SkeletonData DataOf(SkeletonDataAsset asset) { return asset != null ? asset.GetSkeletonData(false) : SkeletonData.Default; }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        [NonSerialized] public Skeleton skeleton;

        internal bool Valid { get { return skeleton != null && skeleton._owner == this; } }

        protected virtual void Awake() { Initialize(false); }

        // Builds the skeleton from the data asset (overwrite: again even if already built).
        public virtual void Initialize(bool overwrite)
        {
            if (Valid && !overwrite) return;
            skeleton = new Skeleton(SkeletonDataAsset.DataOf(skeletonDataAsset)) { _owner = this };
            if (!string.IsNullOrEmpty(initialSkinName)) skeleton.SetSkin(initialSkinName);
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        [NonSerialized] public AnimationState state;
        public bool loop;
        public float timeScale = 1f;
        [SerializeField] string _animationName;

        // Setting it plays that animation on track 0 (a name the skeleton lacks is kept but not played).
        public string AnimationName
        {
            get
            {
                TrackEntry e = Valid ? state.GetCurrent(0) : null;
                return e == null ? null : e.Animation.Name;
            }
            set
            {
                if (_animationName == value) return;
                _animationName = value;
                if (!Valid) return;
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else if (skeleton.data.FindAnimation(value) != null) state.SetAnimation(0, value, loop);
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (Valid && !overwrite) return;
            if (Valid) state._dropped = true;
            base.Initialize(overwrite);
            state = new AnimationState(skeleton.data);
            if (!string.IsNullOrEmpty(_animationName) && skeleton.data.FindAnimation(_animationName) != null)
                state.SetAnimation(0, _animationName, loop);
        }

        void Update() { Update(Time.deltaTime); }

        public void Update(float deltaTime)
        {
            if (Valid) state.Update(deltaTime * timeScale);
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1f;
        Skeleton _skeleton;

        bool Valid { get { return _skeleton != null && _skeleton._owner == this; } }

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return _skeleton;
            }
            set { _skeleton = value; }
        }

        void Awake() { Initialize(false); }

        public void Initialize(bool overwrite)
        {
            if (Valid && !overwrite) return;
            _skeleton = new Skeleton(SkeletonDataAsset.DataOf(skeletonDataAsset)) { _owner = this };
            if (!string.IsNullOrEmpty(initialSkinName)) _skeleton.SetSkin(initialSkinName);
        }
    }
}
