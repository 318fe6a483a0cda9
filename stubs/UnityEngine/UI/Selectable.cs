// Stand-in for Unity's UI (UnityEngine.UI): Selectable, Button, Toggle, ToggleGroup, Slider, InputField. Plain data holders with
// working events, fired as Unity fires them (Toggle.isOn and Slider.value from the setter, a ToggleGroup switching the others
// off); nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        Image _image;

        public bool interactable { get; set; } = true;

        // The button's own Image, as the editor wires it.
        public Image image
        {
            get
            {
                if (_image == null)
                    _image = GetComponent<Image>();
                return _image;
            }
            set { _image = value; }
        }

        public virtual bool IsInteractable()
        {
            return interactable;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsInteractable())
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }

        public virtual void OnPointerUp(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
                onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool _isOn;
        Graphic _graphic;

        public ToggleEvent onValueChanged = new ToggleEvent();

        // The check mark: made on first use as a blank child Image (the blank-object rule of Object.cs), unless one is set.
        public Graphic graphic
        {
            get
            {
                if (_graphic == null)
                    _graphic = (Image)MakeBlank("graphic", transform, typeof(Image));
                return _graphic;
            }
            set { _graphic = value; }
        }

        [SerializeField] ToggleGroup m_Group;

        public ToggleGroup group { get { return m_Group; } set { m_Group = value; } }

        // As Unity: a group keeps one toggle on (unless it allows none) and switches the others off first.
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value)
                    return;
                _isOn = value;
                if (group != null && group.isActiveAndEnabled && IsActive()
                    && (_isOn || (!group.AnyTogglesOn() && !group.allowSwitchOff)))
                {
                    _isOn = true;
                    group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(_isOn);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
                isOn = !isOn;
        }
    }

    // Its toggles are the active ones that name it as their group.
    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff { get; set; }

        Toggle[] Toggles()
        {
            return System.Array.FindAll(FindObjectsOfType<Toggle>(), t => t.group == this && t.IsActive());
        }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in Toggles())
                if (t != toggle)
                    t.isOn = false;
        }

        public bool AnyTogglesOn()
        {
            return System.Array.Exists(Toggles(), t => t.isOn);
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float _value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        // Kept between 0 and 1 (the game sets no other bounds).
        public virtual float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (_value == v)
                    return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        string _text = "";

        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public string text
        {
            get { return _text; }
            set
            {
                value = value ?? "";
                if (_text == value)
                    return;
                _text = value;
                onValueChanged.Invoke(_text);
            }
        }
    }
}
