/*
 * Runs short scripted tutorials over the map and lobby. Init picks a type, marks the game as in
 * tutorial and shows the first step, and each OnClickBtn advances a step counter and calls
 * SetTutorial again. Each step slides the message panel in and back out with MainMove, then
 * reveals the one prompt button the player should press. Some steps also perform the matching
 * action on UIMap or the lobby. The object registers itself globally, survives scene loads, and
 * restores the Playing state when it is deactivated at the end.
 */
using UnityEngine;
using MovementEffects;
using DG.Tweening;
using UnityEngine.UI;

public class UIMapTutorial : MonoBehaviour
{
    public eMapTutorial _type;

    public Transform _mainObj;
    public Text _txtTitle;
    public Text _txtDesc;
    public bool _touch = false;
    public GameObject _bttleIcon;
    public GameObject _bowManIcon;
    public GameObject _btnBattle;
    public GameObject _btnBall;
    public GameObject _btnBattleStart;
    public GameObject _btnInfinity;

    /// <summary>
    /// Position within the current tutorial type; reset to 0 by Init and raised by OnClickBtn.
    /// </summary>
    private int _step = 0;

    /// <summary>
    /// Local Y of the message panel when shown (openPosY) and when slid off-screen (hidePosY).
    /// </summary>
    private float openPosY = 11f;
    private float hidePosY = -350f;

    /// <summary>
    /// Every tutorial ends by deactivating this object, so this is where the game leaves the
    /// Tutorial state set in Init.
    /// </summary>
    private void OnDisable()
    {
        Global._gameStat = eGameStatus.Playing;
    }

    private void Awake()
    {
        GameSceneClass._gUIMapTutorial = this;
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// The slide takes 0.7 seconds with an InBack ease, and the callback fires callBacktime seconds
    /// after the sequence starts. The show step uses 2.5, so the panel rests about 1.8 seconds
    /// before hiding. The hide step uses 0.5, so its callback fires before the slide ends.
    /// </summary>
    public void MainMove(float callBacktime, float pos, TweenCallback callBack)
    {
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(_mainObj.DOLocalMoveY(pos, 0.7f).SetEase(Ease.InBack));
        mySequence.InsertCallback(callBacktime, callBack);
    }

    public void OnClickBtn()
    {
        _step++;
        SetTutorial();
    }

    /// <summary>
    /// Hides every prompt button and icon, so each step starts from a blank overlay and shows only
    /// its own.
    /// </summary>
    public void  IconOff()
    {
        _btnBattle.SetActive(false);
        _btnBall.SetActive(false);
        _btnBattleStart.SetActive(false);
        _btnInfinity.SetActive(false);
        _bowManIcon.SetActive(false);
        _bttleIcon.SetActive(false);
    }
    public void SetTutorial()
    {
        
       // Cleared at every step and set again only once the step's prompt button is revealed.
       _touch = false;
        switch (_type)
        {
            case eMapTutorial.First:
                if (_step == 0)
                {
                    IconOff();
                    _bttleIcon.SetActive(true);
                    // Text is shifted right when a side icon is shown, and set back to 0 when no
                    // icon is shown.
                    _txtDesc.transform.localPosition = new Vector3(100, _txtDesc.transform.localPosition.y);
                    _txtTitle.transform.localPosition =new Vector3(66, _txtTitle.transform.localPosition.y);
                    _txtDesc.text = Global.getText("UI_Stage_28");
                    MainMove(2.5f, openPosY, delegate ()
                    {
                        MainMove(0.5f, hidePosY, delegate ()
                        {
                            _touch = true;
                            _btnBattle.SetActive(true);
                        });
                    });
                }
                else if (_step == 1)
                {
                    // Each step performs the action the previous prompt asked for, here opening
                    // the Battle tab, before showing the next message.
                    GameSceneClass._gLobbyUiRoot.btnClickType(UIRootLobby.eLobbyButtons.Battle);
                    IconOff();
                    _txtDesc.transform.localPosition = new Vector3(0, _txtDesc.transform.localPosition.y);
                    _txtTitle.transform.localPosition = new Vector3(0, _txtTitle.transform.localPosition.y);
                    _txtDesc.text = Global.getText("UI_Stage_29");
                    MainMove(2.5f, openPosY, delegate ()
                    {
                        MainMove(0.5f, hidePosY, delegate ()
                        {
                            _touch = true;
                            _btnBall.SetActive(true);
                        });
                    });
                }
                else if (_step == 2)
                {
                    // Selects the first stage cell, then shows the start prompt at once without a
                    // panel animation.
                    GameSceneClass._gUIMap._cellList[0].OnClickLevelBall();
                    IconOff();
                    _touch = true;
                    _btnBattleStart.SetActive(true);
                }
                else if (_step == 3)
                {
                    // Starts the stage and ends the tutorial; OnDisable then restores the Playing
                    // state.
                    GameSceneClass._gUIMap._stageDetail.OnClickStart();
                    this.gameObject.SetActive(false);
                }
                break;
            case eMapTutorial.BowMan:
                // A single step that ignores _step: it shows the message with its icon, then
                // deactivates itself after the panel hides.
                IconOff();
                _txtDesc.transform.localPosition = new Vector3(100, _txtDesc.transform.localPosition.y);
                _txtTitle.transform.localPosition = new Vector3(66, _txtTitle.transform.localPosition.y);
                _txtDesc.text = Global.getText("UI_Stage_30");
                _bowManIcon.SetActive(true);
                MainMove(2.5f, openPosY, delegate ()
                {
                    MainMove(0.5f, hidePosY, delegate ()
                    {
                        this.gameObject.SetActive(false);
                    });
                });
                break;
            case eMapTutorial.Infinity:
                if (_step == 0)
                {
                    IconOff();
                    _txtDesc.transform.localPosition = new Vector3(0, _txtDesc.transform.localPosition.y);
                    _txtTitle.transform.localPosition = new Vector3(0, _txtTitle.transform.localPosition.y);
                    _txtDesc.text = Global.getText("UI_Stage_31");
                    MainMove(2.5f, openPosY, delegate ()
                    {
                        MainMove(0.5f, hidePosY, delegate ()
                        {
                            // Unlike the other prompts, this one is shown without setting _touch.
                            _btnInfinity.SetActive(true);
                        });
                    });
                }
                else if (_step == 1)
                {
                    GameSceneClass._gUIMap.OnClickBoss();
                    // Moved to the front again, so it stays above the UI that OnClickBoss opens.
                    this.transform.SetAsLastSibling();
                    IconOff();
                    _txtDesc.transform.localPosition = new Vector3(0, _txtDesc.transform.localPosition.y);
                    _txtTitle.transform.localPosition = new Vector3(0, _txtTitle.transform.localPosition.y);
                    _txtDesc.text = Global.getText("UI_Stage_32");
                    MainMove(2.5f, openPosY, delegate ()
                    {
                        MainMove(0.5f, hidePosY, delegate ()
                        {
                            this.gameObject.SetActive(false);
                        });
                    });
                }
                break;
        }
    }

    /// <summary>
    /// Fixes the order for starting a tutorial: Tutorial state first, step reset, brought to front
    /// and activated, then the first step shown.
    /// </summary>
    public void Init(eMapTutorial type)
    {
        Global._gameStat = eGameStatus.Tutorial;
        _step = 0;
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
        _type = type;
        SetTutorial();
    }
}
