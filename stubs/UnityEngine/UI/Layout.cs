// Stand-in for Unity's UI (UnityEngine.UI): ScrollRect, layout groups, CanvasScaler, Shadow/Outline. Plain data holders;
// nothing is laid out or drawn.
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

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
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
