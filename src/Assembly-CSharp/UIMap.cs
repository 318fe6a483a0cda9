/*
 * Runs the stage map popup. It lists the stage cells for the chosen difficulty (offset 0, 50 or
 * 100), shows star progress and the star reward boxes, and offers a drop-down to switch
 * difficulty. Awake collects and sorts the cells and starts a loop that copies the stamina text
 * from the top bar. OnEnable tints locked buttons and calls Init, and Start applies the saved
 * difficulty through OnClickTestBtn and may show a one-time unlock notice. Switching difficulty
 * renumbers every cell, refreshes the boxes through Init, saves the choice and reorders the
 * drop-down through SetDiffList. The difficulty value also serves as an index offset for cell
 * indices, reward keys and GetStageCell lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;
using MovementEffects;
using UnityEngine.Purchasing;
using Stores;

public class UIMap : UIPopup
{
    public Transform[] _tsDiff;

    public Text[] _txtDiffList;

    public GameObject[] _diffLockList;

    public UIStageDetail _stageDetail;
    /// <summary>
    /// Rebuilt in Awake from the children of _cellListTs and sorted by _idx, so position i is the
    /// i-th stage of the current difficulty.
    /// </summary>
    public List<UIStageCell> _cellList;

    public Text _txtCnt;
    public Text _txtTime;

    public Text _txtDesc;
    public Text _txtTitle;
    public Text _txtSubDesc;
    public Text _txtNextDiff;

    public Image[] _starRewardBoxList;
    public Button[] _btnList;

    public GameObject[] _boxLightList;

    public Text[] _starCntList;
    public GameObject[] _clearList;

    public Slider _sliderStar;

    public GameObject _cellLightClone;
    public GameObject _diffCloseBtn;

    public GameObject _infoPopup;

    public ScrollRect _scroll;

    public Transform _cellListTs;

    /// <summary>
    /// Drop-down entries in display order, selected difficulty first; rebuilt by SetDiffList and
    /// moved by OnDropDown.
    /// </summary>
    public List<Transform> _tsDiffList = new List<Transform>();

    public Button _btnIf;
    public Button _btnChamp;

    public GameObject _ifParticle;
    public GameObject _champParticle;

    public Image[] _rewardFlagList;

    public Sprite[] _sprFlag;

    /// <summary>
    /// True while the difficulty drop-down is open; OnDropDown flips it after each animation.
    /// </summary>
    public bool _dropDown = false;
    /// <summary>
    /// False only until the first OnClickTestBtn call (from Start), so that call does not toggle
    /// the drop-down.
    /// </summary>
    public bool _first = false;
    public bool _tuto = false;

    /// <summary>
    /// Current difficulty offset: 0, or 50 and 100 once stage indices 49 and 99 are cleared.
    /// </summary>
    public int _diff;
    public override void Awake()
    {
        base.Awake();

        GameSceneClass._gUIMap = this;

        _diff = UserStageData._selectDiff;

        // Cleared so Init builds the reward buttons and attaches their click listeners exactly
        // once.
        _btnList = null;

        _cellList = new List<UIStageCell>();
        // Children are taken last to first; the sort below then orders them by _idx ascending.
        for (int i = 0; i < _cellListTs.childCount; ++i)
        {
            _cellList.Add(_cellListTs.GetChild(_cellListTs.childCount - (i + 1)).GetComponent<UIStageCell>());
        }

        _cellList.Sort(delegate (UIStageCell item1, UIStageCell item2)
        {
            if (item1._idx > item2._idx) return 1;
            else if (item1._idx < item2._idx) return -1;
            return 0;
        });

        // Stops by itself once this object is destroyed, because the loop tests this != null.
        Timing.RunCoroutine(UpdateTxt());
    }

    private void Start()
    {

        // Unity calls OnEnable before Start, so Init has already run once with the difficulty read
        // in Awake; this call renumbers the cells for it.
        OnClickTestBtn(UserStageData._selectDiff);
        _txtDesc.text = string.Format(Global.getText("UI_IF_Popup3"), Util.GetNextStageRimitIdx());


        // _mapInfoPopup counts the notices already shown (0, 1, 2), and each needs stage index 49,
        // 99 or 149 cleared. Only one notice appears per Start because of the else-if chain, and
        // the counter is saved at once so it never repeats. For example, with indices 49 and 99
        // cleared and a counter of 0, this Start shows the first notice and the next Start shows
        // the second.
        if (UserStageData._stageDataList[49]._clear && UserStageData._mapInfoPopup == 0)
        {
            _infoPopup.SetActive(true);
            _txtDesc.text = string.Format(Global.getText("UI_IF_Popup3"), DBLoader.itemEtcDts[0].RimitList[0]);
            _txtTitle.text = Global.getText("UI_IF_Popup7");
            _txtSubDesc.text = Global.getText("UI_IF_Popup11");
            _txtNextDiff.text = Global.getText("UI_IF_Popup9");
            _tuto = true;
            UserStageData._mapInfoPopup++;
            UserStageData.SaveData();
        }
        else if (UserStageData._stageDataList[99]._clear && UserStageData._mapInfoPopup == 1)
        {
            _infoPopup.SetActive(true);
            _txtDesc.text = string.Format(Global.getText("UI_IF_Popup3"), DBLoader.itemEtcDts[0].RimitList[1]);
            _txtTitle.text = Global.getText("UI_IF_Popup8");
            _txtSubDesc.text = Global.getText("UI_IF_Popup11");
            _txtNextDiff.text = Global.getText("UI_IF_Popup10");
            UserStageData._mapInfoPopup++;
            UserStageData.SaveData();
        }
        else if (UserStageData._stageDataList[149]._clear && UserStageData._mapInfoPopup == 2)
        {
            _infoPopup.SetActive(true);
            _txtDesc.text = string.Format(Global.getText("UI_IF_Popup3"), DBLoader.itemEtcDts[0].RimitList[2]);
            _txtTitle.text = Global.getText("UI_IF_Popup12");
            _txtSubDesc.text = Global.getText("UI_IF_Popup11");
            _txtNextDiff.text = string.Empty;
            UserStageData._mapInfoPopup++;
            UserStageData.SaveData();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // The boss button unlocks when stage index 49 is cleared or _FirstReturn is positive;
        // otherwise it is grey with its particle hidden.
        if (UserStageData._stageDataList[49]._clear || UserData._FirstReturn > 0)
        {
            _btnChamp.image.color = Color.white;
            _champParticle.SetActive(true);
        }
        else
        {
            _btnChamp.image.color = Color.gray;
            _champParticle.SetActive(false);
        }

        if (UserStageData._stageDataList[21]._clear || UserData._FirstReturn > 0)
        {
            _btnIf.image.color = Color.white;
            _ifParticle.SetActive(true);
        }
        else
        {
            _btnIf.image.color = Color.gray;
            _ifParticle.SetActive(false);
        }

        // Lock overlays for difficulty 50 and 100 stay visible until stage index 49 or 99 is
        // cleared.
        _diffLockList[0].SetActive(!UserStageData._stageDataList[49]._clear);
        _diffLockList[1].SetActive(!UserStageData._stageDataList[99]._clear);

        Init();
    }

    IEnumerator<float> UpdateTxt()
    {
        // Every 0.2 seconds, while the popup is active and the top bar exists, the counter and
        // timer text are copied from its stamina widget.
        while (this != null)
        {
            if (gameObject.activeSelf && GameSceneClass._gTopBarUiRoot != null)
            {
                _txtCnt.text = GameSceneClass._gTopBarUiRoot._uiStamina._txtCnt.text;
                _txtTime.text = GameSceneClass._gTopBarUiRoot._uiStamina._txtTime.text;
            }

            yield return Timing.WaitForSeconds(0.2f);
        }
    }

    public void OnClickSound()
    {
        MGSound._instance.playEff("fx_click_02", 1f, false);
    }

    public void OnClickTest()
    {
        _scroll.content.localPosition = new Vector2(-885, _scroll.content.localPosition.y);
    }

    public void OnClickStamina()
    {
        OnClickSound();
        // Reuses the registered energy popup if there is one; otherwise creates it under the UI
        // root with worldPositionStays false, then resets position and scale.
        if (GameSceneClass._gUIEnergyPopup == null)
        {
            GameObject energyObj = Instantiate(Global._prefabDic[ePrefabs.UIEnergyPopup]);
            energyObj.transform.SetParent(MGScene.instance._uiRootTransform, false);
            energyObj.transform.localPosition = Vector3.zero;
            energyObj.transform.localScale = new Vector3(1, 1, 1);
            energyObj.GetComponent<UIEnergyPopup>().Init();
        }
        else
        {
            GameSceneClass._gUIEnergyPopup.Init();
        }
    }

    public void Init()
    {
        int cnt = UserStageData.GetClearStarCnt(_diff);
        // The slider treats 50 stars as full; for example, 25 stars gives 0.5.
        _sliderStar.value = cnt / 50f;

        // Sized from the count of star thresholds, and kept across calls, so listeners are only
        // added to empty slots.
        if (_btnList == null)
        {
            _btnList = new Button[DBLoader.etcStageDts[0].NeedStarList.Count];
        }

        for (int i = 0; i < _rewardFlagList.Length; ++i)
        {
            _rewardFlagList[i].sprite = _sprFlag[0];

            // The flag sprite follows UserStageData._selectDiff: index 0 for difficulty 0, 1 for
            // 50, 2 for 100.
            if (UserStageData._selectDiff == 50)
            {
                _rewardFlagList[i].sprite = _sprFlag[1];
            }
            else if (UserStageData._selectDiff == 100)
            {
                _rewardFlagList[i].sprite = _sprFlag[2];
            }
        }

        for (int i = 0; i < DBLoader.etcStageDts[0].NeedStarList.Count; ++i)
        {
            // Copied so each listener captures its own box index rather than the shared loop
            // variable.
            int idx = i;
            _boxLightList[i].SetActive(false);
            // Claimed rewards are stored as box index plus difficulty; box 2 on difficulty 50 is
            // key 52.
            _clearList[i].SetActive(UserStageData._starReward.Contains(idx + _diff));

            if (_btnList[i] == null)
            {
                _btnList[i] = _starRewardBoxList[i].GetComponent<Button>();
                _btnList[i].onClick.AddListener(delegate ()
                {
                    OnClickStarBox(idx);
                });
            }

            if (_diff == 50)
            {
                _starRewardBoxList[i].sprite = MGRes.instance.GetItemSprite(DBLoader.etcStageDts[0].StarBoxList2[i]);
            }
            else if (_diff == 100)
            {
                _starRewardBoxList[i].sprite = MGRes.instance.GetItemSprite(DBLoader.etcStageDts[0].StarBoxList3[i]);
            }
            else
            {
                _starRewardBoxList[i].sprite = MGRes.instance.GetItemSprite(DBLoader.etcStageDts[0].StarBoxList[i]);
            }

            _starCntList[i].text = string.Format("{0}", DBLoader.etcStageDts[0].NeedStarList[i]);


            // A box whose threshold is reached and is not yet claimed gets its light and full
            // colour. A box below the threshold is greyed. A claimed box that has reached its
            // threshold keeps whatever material it already has.
            if(DBLoader.etcStageDts[0].NeedStarList[i] <= cnt)
            {
                if (!UserStageData._starReward.Contains(idx + _diff))
                {
                    _boxLightList[i].SetActive(true);
                    _starRewardBoxList[i].material = null;
                }
            }
            else
            {
                _starRewardBoxList[i].material = MGRes.instance.GetGrayMaterial();
            }
        }
    }

    public void OnClickStarBox(int idx)
    {
        OnClickSound();
        // Claimed boxes do nothing. Any other box opens the reward dialog with the item for the
        // current difficulty, the box index, whether the star threshold is met, and the
        // difficulty.
        if (UserStageData._starReward.Contains(idx + _diff))
        {
            return;
        }

        if (_diff == 50)
        {
            _stageDetail._uiGetBox.Init(DBLoader.etcStageDts[0].StarBoxList2[idx], null, idx, DBLoader.etcStageDts[0].NeedStarList[idx] <= UserStageData.GetClearStarCnt(_diff), _diff);
        }
        else if (_diff == 100)
        {
            _stageDetail._uiGetBox.Init(DBLoader.etcStageDts[0].StarBoxList3[idx], null, idx, DBLoader.etcStageDts[0].NeedStarList[idx] <= UserStageData.GetClearStarCnt(_diff), _diff);
        }
        else
        {
            _stageDetail._uiGetBox.Init(DBLoader.etcStageDts[0].StarBoxList[idx], null, idx, DBLoader.etcStageDts[0].NeedStarList[idx] <= UserStageData.GetClearStarCnt(_diff), _diff);
        }
    }

    public void OnClickIf()
    {
        OnClickSound();
        GameSceneClass._gLobbyUiRoot.OnClickIfStart();

    }

    public void OnClickBoss()
    {
        OnClickSound();
        GameSceneClass._gLobbyUiRoot.OnClickBoss();
    }

    /// <summary>
    /// Inverts the numbering set in OnClickTestBtn: on difficulty 50, stage index 53 maps to cell
    /// 2. With openWave the difficulty offset is not subtracted.
    /// </summary>
    public UIStageCell GetStageCell(int idx, bool openWave = false)
    {
        if (openWave)
        {
            return _cellList[idx - 1];
        }

        return _cellList[idx - 1 - _diff];
    }

    public void OnClickTestBtn(int diff)
    {
        // Each call after the first toggles the drop-down, which closes it after a pick from the
        // open list. This happens before the lock check below.
        if (_first)
        {
            OnDropDown();
        }
        _first = true;
        // Difficulties 50 and 100 are refused until stage index 49 or 99 is cleared. Any other
        // value, including 0, is accepted.
        switch (diff)
        {
            case 50:
                if (!UserStageData._stageDataList[49]._clear)
                {
                    return;
                }
                break;
            case 100:
                if (!UserStageData._stageDataList[99]._clear)
                {
                    return;
                }
                break;
        }

        _diff = diff;
        UserStageData._selectDiff = _diff;

        // Cell i becomes stage i + 1 + offset, so on difficulty 100 the first cell is 101. Only
        // the first cell is passed true.
        for (int i = 0; i < _cellList.Count; ++i)
        {
            _cellList[i]._idx = i + 1 + _diff;
            _cellList[i].SetData(i == 0);
        }

        // Cells are initialised in a second pass, so each Init runs only after every cell has its
        // new index.
        for (int i = 0; i < _cellList.Count; ++i)
        {
            _cellList[i].Init();
        }

        Init();

        // Saved so the selected difficulty is kept for later sessions.
        PlayerPrefEx.setInt("_selectDiff", UserStageData._selectDiff);

        SetDiffList();
    }

    public void OnDropDown()
    {
        SetDiffList();

        // Running drop-down tweens are completed, not just stopped. Otherwise the new offsets
        // would be measured from a position still in motion.
        DOTween.Kill("DropDown", true);
        if (!_dropDown)
        {
            // Opening moves entry i down by 40 * i from where it stands; for three entries the
            // moves are 0, -40 and -80. Closing reverses the same amounts.
            for (int i = 0; i < _tsDiffList.Count; i++)
            {
                Sequence mySequence = DOTween.Sequence();
                mySequence.SetId("DropDown");
                mySequence.Append(_tsDiffList[i].DOLocalMoveY(_tsDiffList[i].localPosition.y - 40 * i, 0.3f));
            }
            _diffCloseBtn.SetActive(true);
        }
        else
        {
            for (int i = 0; i < _tsDiffList.Count; i++)
            {
                Sequence mySequence = DOTween.Sequence();
                mySequence.SetId("DropDown");
                mySequence.Append(_tsDiffList[i].DOLocalMoveY(_tsDiffList[i].localPosition.y + 40 * i, 0.3f));
                _diffCloseBtn.SetActive(false);
            }
        }

        _dropDown = !_dropDown;
    }

    public void SetDiffList()
    {
        _tsDiffList.Clear();
        // The selected entry goes first and its label gets the arrow. Labels stay tied to their
        // difficulty while the transforms are reordered. For any other _selectDiff value the list
        // stays empty.
        if (UserStageData._selectDiff == 0)
        {
            _tsDiffList.Add(_tsDiff[0]);
            _tsDiffList.Add(_tsDiff[1]);
            _tsDiffList.Add(_tsDiff[2]);
            _txtDiffList[0].text = Global.getText("UI_IF_Popup13") + " " + "▼";
            _txtDiffList[1].text = Global.getText("UI_IF_Popup14");
            _txtDiffList[2].text = Global.getText("UI_IF_Popup15");
        }
        else if (UserStageData._selectDiff == 50)
        {
            _tsDiffList.Add(_tsDiff[1]);
            _tsDiffList.Add(_tsDiff[0]);
            _tsDiffList.Add(_tsDiff[2]);
            _txtDiffList[0].text = Global.getText("UI_IF_Popup13");
            _txtDiffList[1].text = Global.getText("UI_IF_Popup14") + " " + "▼";
            _txtDiffList[2].text = Global.getText("UI_IF_Popup15");
        }
        else if (UserStageData._selectDiff == 100)
        {
            _tsDiffList.Add(_tsDiff[2]);
            _tsDiffList.Add(_tsDiff[0]);
            _tsDiffList.Add(_tsDiff[1]);
            _txtDiffList[0].text = Global.getText("UI_IF_Popup13");
            _txtDiffList[1].text = Global.getText("UI_IF_Popup14");
            _txtDiffList[2].text = Global.getText("UI_IF_Popup15") + " " + "▼";
        }

        // Sibling indices count down from Count, so the selected entry draws above the others when
        // they overlap.
        for (int i = 0; i < _tsDiffList.Count; ++i)
        {
            _tsDiffList[i].SetSiblingIndex(_tsDiffList.Count - i);
        }
    }

    public void OnClickDiffClose()
    {
        // Closes the drop-down only if it is open, so a stray tap cannot open it.
        if (_dropDown)
            OnDropDown();
    }

    public override void OnClose()
    {
        base.OnClose();
        // The lobby tab content is shown again when the map closes.
        GameSceneClass._gLobbyUiRoot._tabContent.SetActive(true);
    }
}
