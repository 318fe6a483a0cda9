/*
 * Root canvas controller. On Awake it registers itself globally and stores the canvas reference
 * resolution. It flags the device as a tablet when the screen width is 6 inches or more, and
 * converts the event system's drag threshold from centimetres to pixels. It also spawns simple
 * alert popups and sends the Escape key to MGLayer to close the top layer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIRoot : MonoBehaviour {
    public Image _blackPannel;

    private CanvasScaler _rootCanvas;
    private const float _StandardInch = 6.0f;
    private float _inch;
    private const float inchToCm = 2.54f;

    [SerializeField]
    public EventSystem eventSystem;

    [SerializeField]
    private float dragThresholdCM = 0.5f;

    public GameObject quitPopupObj;
    public UIPopupNetConnect netConnectPopupObj;

    void Awake()
    {
        GameSceneClass._gUiRoot = this;

        _rootCanvas = gameObject.GetComponent<CanvasScaler>();

        // 각 씬 별 레퍼런스 값 임시 저장.
        Vector2 refVec = new Vector2();
        Environments._referenceResolution = refVec;
        Environments._referenceResolution = _rootCanvas.referenceResolution;

        Global._blackPannel = _blackPannel;

        // Screen.dpi is 0 when the density is unknown, which makes this division Infinity, so the
        // check below skips tablet detection in that case.
        _inch = Screen.width / Screen.dpi;
        Debug.Log("_inch : " + _inch);
        if (!_inch.ToString().Equals("Infinity"))
        {
            if (_inch >= _StandardInch)
            {
                Environments._deviceType = eDeviceType.Tablet;
            }
        }

        // 아이폰 테블릿에서 의도치 않은 UI 아이콘 누름현상 방지
        SetDragThreshold();
    }

    void SetDragThreshold()
    {
        if (eventSystem != null)
        {
            // Example: 0.5 cm at 326 dpi gives 0.5*326/2.54 ≈ 64.17, which truncates to 64 pixels.
            eventSystem.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
        }
    }

    public void ShowSimpleAlert( string text )
    {
        GameObject goPopup = GameObject.Instantiate(Global._prefabDic[ ePrefabs.UISimpleAlert ]);
        // SetParent keeps the world transform by default, so the scale is reset to one afterwards.
        goPopup.transform.SetParent( _rootCanvas.transform );
        goPopup.transform.localScale = Vector3.one;
        var script = goPopup.GetComponent<UISimpleAlert>();
        script._txtDesc.text = text;
    }


	// Update is called once per frame
	void Update () {
        if ( Input.GetKeyDown(KeyCode.Escape) )
        {
            MGLayer.instance.TopLayerClose();
        }
	}
}
