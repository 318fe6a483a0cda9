// Stand-in for Unity's UI (UnityEngine.UI): ScrollRect, VerticalLayoutGroup, CanvasScaler, Shadow/Outline. Plain data holders,
// except that the layout group places its children; nothing is drawn.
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

    // Lays its active children out one below another from its origin, each child's height plus spacing apart,
    // at the end of every frame while it is active, as Unity's layout rebuild does.
    public class VerticalLayoutGroup : UIBehaviour
    {
        [SerializeField] protected float m_Spacing;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }

        void LateUpdate()
        {
            float at = 0f;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf)
                    continue;
                child.localPosition = new Vector3(0f, -at, 0f);
                at += ((RectTransform)child).sizeDelta.y + m_Spacing;
            }
        }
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
