/*
 * A popup base component opens with a scale-in tween, closes when a press lands outside its panel,
 * and plays a scale-out tween before deactivating itself. OnEnable pushes the popup onto MGLayer,
 * and OnClose and OnDisable pop it. Subclasses can override OnEnable, Awake and OnClose, or hook
 * OnCloseFunc, which runs before the closing tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPopup : MonoBehaviour, IPointerDownHandler
{
    public enum eUIAct
    {
        ScaleIn,
        ScaleOut
    }

    public eUIAct _enableActType = eUIAct.ScaleIn;

    public RectTransform _scaleTs;
    public RectTransform[] _sideTouchRT;
    public Button _btnClose;
    public int _ani;
    public bool _speed;
    public bool _outSideClose = true;
    /// <summary>
    /// This holds the panel's resting scale. A value of zero means it has not been captured yet,
    /// and OnEnable captures it.
    /// </summary>
    Vector3 _tempScale = Vector3.zero;
    public bool _topUISort = true;
    public bool _setAsLast = true;
    public bool _backKey = true;

    public virtual void OnCloseFunc()
    {
    }
    public virtual void Awake()
    {
        _tempScale = _scaleTs.localScale;
        if (_btnClose != null)
        {
            _btnClose.onClick.RemoveAllListeners();
            _btnClose.onClick.AddListener(OnClickCloseBtn);
        }

    }

    public virtual void OnEnable()
    {
        MGLayer.instance.PushLayer(this);

        if (_tempScale == Vector3.zero)
            _tempScale = _scaleTs.localScale;
        if (_btnClose != null)
        {
            _btnClose.onClick.RemoveAllListeners();
            // On every enable the close button's listeners are replaced with one that calls
            // OnClose directly.
            _btnClose.onClick.AddListener(OnClose);
        }
        
        UIActScale(_enableActType);

        if (GameSceneClass._gTopBarUiRoot != null && _topUISort)
            GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();

        if (_setAsLast)
            transform.SetAsLastSibling();
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (!_outSideClose)
            return;

        int testInt = 0;
        // Presses inside any side rect or inside the panel count as hits, and the popup closes
        // only when there are none.
        for (int i = 0; i < _sideTouchRT.Length; i++)
            if (RectTransformUtility.RectangleContainsScreenPoint(_sideTouchRT[i], data.position))
                testInt++;
        if (RectTransformUtility.RectangleContainsScreenPoint(_scaleTs, data.position))
            testInt++;
        if (testInt <= 0)
            OnClose();
    }

    public void UIActScale(eUIAct actType)
    {
        transform.SetAsLastSibling();
        if (actType == eUIAct.ScaleIn)
        {
            // A nonzero _ani skips the opening tween entirely.
            if (_ani != 0)
                return;
            _scaleTs.localScale = Vector3.zero;

            Sequence seq = DOTween.Sequence();
            if (!_speed)
            {
                // For a resting scale of 1 the panel grows from 0 to 1.1, then shrinks to 0.9,
                // then settles at 1, taking 0.4 seconds, or 0.27 seconds when _speed is set.
                seq.Append(_scaleTs.DOScale(new Vector3(_tempScale.x + 0.1f, _tempScale.y + 0.1f, _tempScale.z + 0.1f), 0.15f));
                seq.Append(_scaleTs.DOScale(new Vector3(_tempScale.x - 0.1f, _tempScale.y - 0.1f, _tempScale.z - 0.1f), 0.15f));
                seq.Append(_scaleTs.DOScale(_tempScale, 0.1f));
            }
            else
            {
                seq.Append(_scaleTs.DOScale(new Vector3(_tempScale.x + 0.1f, _tempScale.y + 0.1f, _tempScale.z + 0.1f), 0.1f));
                seq.Append(_scaleTs.DOScale(new Vector3(_tempScale.x - 0.1f, _tempScale.y - 0.1f, _tempScale.z - 0.1f), 0.1f));
                seq.Append(_scaleTs.DOScale(_tempScale, 0.07f));
            }
        }
        else if (actType == eUIAct.ScaleOut)
        {
            if (_ani != 0)
            {
                _scaleTs.localScale = _tempScale;
                if (_topUISort)
                    GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
                gameObject.SetActive(false);
            }


            Sequence seq = DOTween.Sequence();
            seq.Append(_scaleTs.DOScale(Vector3.zero, 0.15f));
            // After shrinking, the scale is restored so the next open tweens toward the right
            // size, and then the object is deactivated.
            seq.AppendCallback(() =>
            {
                _scaleTs.localScale = _tempScale;
                if (_topUISort)
                    GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
                gameObject.SetActive(false);
            });
        }
    }

    public void OnClickCloseBtn()
    {
        OnClose();
    }

    public virtual void OnClose()
    {
        // The popup leaves the layer stack and runs the subclass hook before its closing animation
        // starts.
        MGLayer.instance.PopLayer(this);

        OnCloseFunc();
        UIActScale(eUIAct.ScaleOut);
    }

    void OnDisable()
    {
        MGLayer.instance.PopLayer(this);
    }
}
