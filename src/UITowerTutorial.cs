/*
 * Runs a six-step tower tutorial. Each step slides a panel in, waits for a tap, performs the
 * matching lobby or build-popup action and moves on. Controller runs the step for the current
 * _step and then increments it, so while step N is on screen _step equals N, and OnClickHandle
 * switches on that value. _touch gates taps: it opens only after MoveOn(true) settles and closes
 * after each tap. The game status is Tutorial from Start until the object is disabled, when it
 * returns to Playing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UITowerTutorial : MonoBehaviour
{
    public Transform _mainTrm;
    public Transform _btnGroupTrm;

    public Text _txtDesc;
    public Text _txtTitle;

    public GameObject[] _thumList;
    public GameObject[] _handleList;

    int _step = 0;
    bool _touch;

    public GameObject _panel;

    /// <summary>
    /// Local Y of the panel when shown and when hidden.
    /// </summary>
    float openPosY = 11;
    float hidePosY = -350;

    void Start()
    {
        Controller();
        Global._gameStat = eGameStatus.Tutorial;
        // Starts the button group at the hidden height.
        _btnGroupTrm.localPosition = new Vector3(0, -350, 0);    
    }

    void OnDisable()
    {
        Global._gameStat = eGameStatus.Playing;
    }

    /// <summary>
    /// Slides the panel in or out over 0.7 s. At 1 s it either enables taps (when showing) or hides
    /// the current thumbnail and advances to the next step (when hiding).
    /// </summary>
    public void MoveOn(bool active)
    {        
        Sequence seq = DOTween.Sequence();
        seq.Append(_mainTrm.DOLocalMoveY(active ? openPosY : hidePosY, 0.7f).SetEase(Ease.InBack));
        seq.InsertCallback(1, new TweenCallback(() =>
        {
            if (active)
            {
                // After step 3 the panel stays about 3 s, slides away, moves to the front and
                // shows the third handle before accepting taps. After step 6 it waits about 6 s
                // and then accepts taps.
                if(_step == 3)
                {
                    Sequence hideSeq = DOTween.Sequence();
                    hideSeq.Insert(3, _mainTrm.DOLocalMoveY(hidePosY, 0.7f).SetEase(Ease.InBack))
                                                 .OnComplete(new TweenCallback(() =>
                                                 {
                                                     transform.SetAsLastSibling();
                                                     _handleList[2].SetActive(true);
                                                     _touch = true;
                                                 }));
                }
                else if(_step == 6)
                {
                    Sequence hideSeq = DOTween.Sequence();
                    hideSeq.Insert(6, _mainTrm.DOLocalMoveY(hidePosY, 0.7f).SetEase(Ease.InBack))
                                                 .OnComplete(new TweenCallback(() =>
                                                 {
                                                     _touch = true;
                                                 }));
                }
                else
                {
                    _touch = true;
                }
            }
            else
            {
                _thumList[_step - 1].SetActive(false);
                Controller();
            }
        }));
    }

    public void Controller()
    {
        switch (_step)
        {
            case 0:
                Step1();
                break;
            case 1:
                Step2();
                break;
            case 2:
                Step3();
                break;
            case 3:
                Step4();
                break;
            case 4:
                Step5();
                break;
            case 5:
                Step6();
                break;
        }

        _step++;
    }

    /// <summary>
    /// Ignores taps until the panel has settled. The action depends on the step shown; at _step 3
    /// it presses the build popup's buy button, sets UserData._towerTutorial to 1 and saves. Steps
    /// 6 and 7 only advance.
    /// </summary>
    public void OnClickHandle()
    {
        if (!_touch)
            return;

        switch (_step)
        {
            case 1:
                GameSceneClass._gLobbyUiRoot.tglTower.isOn = true;
                break;
            case 2:
                GameSceneClass._gLobbyUiRoot._myButtons[11].onClick.Invoke();
                // Moves the tutorial to the front so the UI just opened does not cover it.
                transform.SetAsLastSibling();
                break;
            case 3:
                GameSceneClass._gUIBuildTower._btnBuy.onClick.Invoke();
                UserData._towerTutorial = 1;
                UserData.SaveAllData();
                break;
            case 4:
                GameSceneClass._gLobbyUiRoot._gridTowerObj.transform.GetChild(0).GetComponent<UIShowTowerBtn>().btnClickEquip();
                break;
            case 5:
                GameSceneClass._gLobbyUiRoot._myButtons[4].onClick.Invoke();
                transform.SetAsLastSibling();
                break;
            case 6:
                break;
            case 7:
                break;
        }

        // Hides the tapped handle; MoveOn(false) then advances once the panel is down.
        _handleList[_step - 1].SetActive(false);

        MoveOn(false);
        _touch = false;
    }

    public void Step1()
    {
        // _step is still 0 here because Controller increments it only after the call.
        _thumList[_step].SetActive(true);

        _txtDesc.text = Global.getText("UI_Tower_Tutorial_1");

        MoveOn(true);

        _handleList[0].SetActive(true);
    }

    public void Step2()
    {
        _thumList[_step].SetActive(true);

        _txtDesc.text = Global.getText("UI_Tower_Tutorial_2");

        MoveOn(true);

        _handleList[1].SetActive(true);
    }

    public void Step3()
    {
        _thumList[_step].SetActive(true);

        _txtDesc.text = Global.getText("UI_Tower_Tutorial_3");

        MoveOn(true);
    }

    public void Step4()
    {
        // Step 4 first closes the build popup opened in the earlier steps.
        GameSceneClass._gUIBuildTower.OnClose();
        _thumList[_step].SetActive(true);

        _txtDesc.text = Global.getText("UI_Tower_Tutorial_4");

        MoveOn(true);
        _handleList[3].SetActive(true);
    }

    public void Step5()
    {
        _thumList[_step].SetActive(true);

        _txtDesc.text = Global.getText("UI_Tower_Tutorial_5");

        MoveOn(true);

        _handleList[4].SetActive(true);
    }

    public void Step6()
    {
        _txtDesc.text = Global.getText("UI_Tower_Tutorial_6");

        // The final step centres the description and title horizontally and shows the closing
        // panel.
        _txtDesc.transform.localPosition = new Vector3(0, _txtDesc.transform.localPosition.y);
        _txtTitle.transform.localPosition = new Vector3(0, _txtTitle.transform.localPosition.y);

        MoveOn(true);

        _panel.SetActive(true);
    }
}
