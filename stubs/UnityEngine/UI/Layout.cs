// Stand-in for Unity's UI (UnityEngine.UI): ScrollRect, layout groups, CanvasScaler, Shadow/Outline. Plain data holders,
// except that layout groups place their children; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        RectTransform _content;

        // The scrolled child: made on first use as a blank child (the blank-object rule of Object.cs), unless one is set.
        public RectTransform content
        {
            get
            {
                if (_content == null)
                    _content = (RectTransform)MakeBlank("content", transform, typeof(RectTransform));
                return _content;
            }
            set { _content = value; }
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    // Lays its active children out one after another from its origin, each child's size plus spacing apart (right, or down),
    // at the end of every frame while it is active, as Unity's layout rebuild does.
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }

        internal abstract int Axis { get; }

        void LateUpdate()
        {
            float at = 0f;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf)
                    continue;
                child.localPosition = Axis == 0 ? new Vector3(at, 0f, 0f) : new Vector3(0f, -at, 0f);
                at += ((RectTransform)child).sizeDelta[Axis] + m_Spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override int Axis { get { return 0; } }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override int Axis { get { return 1; } }
    }

    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
    }

    public class Shadow : UIBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Outline : Shadow
    {
    }
}
