/*
 * Drives the champion boss screen: the player picks a stage ball and a difficulty, sees the boss
 * and its drop boxes, and spends stamina to start a champion wave. OnClickBall is the hub. It
 * recounts clears with ClearList, refuses locked stages, saves the choice and loads the wave
 * record into UserData._selectChampData. It then redraws the text, outlines, boss spine and clear
 * flags from that record. UIDifficultyPopup fills its cells, which write _selectDiffi back here
 * and reselect stage 1 through GameSceneClass._gUIBossPopup, set in Awake.
 */
using GameDataEditor;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBossPopup : UIPopup
{
    public Image[] _imgRoad;
    public Image[] _imgGround;

    public eDifficulty _selectDiffi;
    public UIDifficultyPopup _uiDiff;
    public int _selectIdx = 0;
    public Image[] _bossBall;
    public Text[] _txtBallName;
    public Text _txtBossLv;
    public Text _txtTitle;
    public Text _txtBtn;
    public Text _txtDiffi;
    public Text _txtStamina;
    public Text _txtSubTitle;

    public Image[] _boxList;
    public GameObject[] _outLineList;
    public GameObject[] _flagList;
    public GameObject[] _imgBattleList;
    public Button[] _btnBallList;
    public Text[] _txtBoxNameList;
    public Text[] _txtBoxPercent;
    public Text[] _txtBoxCnt;

    public Sprite[] _iconDiffList;
    public Image _imgDiff;

    public SkeletonGraphic _spineBoss;
    public Button _btnBattle;
    /// <summary>
    /// Clear counts per difficulty, indexed by difficulty value and rebuilt by ClearList.
    /// </summary>
    public int[] _clear;
    public GameObject[] _spineList;
    
    public void ClearList()
    {
        _clear = new int[6];

        for (int i = 0; i < UserStageData._champClearList.Count; i++)
        {
            // Champion clear IDs end in difficulty + 1, so ID % 10 - 1 gives the difficulty: ID
            // 203 adds one to _clear[2].
            _clear[(UserStageData._champClearList[i] % 10) - 1]++;
        }

        for (int i = 0; i < _imgBattleList.Length; i++)
        {
            // A stage counts as unlocked when its index is at most the clear count at this
            // difficulty: with 2 clears, battle images 0, 1 and 2 turn white and the rest dark
            // grey.
            if (_clear[(int)_selectDiffi] + 1 > i)
            {
                _imgBattleList[i].GetComponent<Image>().color = Color.white;
                // Road and ground i - 1 lead into stage i and take its colour; stage 0 has none.
                if (i - 1 != -1)
                {
                    _imgRoad[i - 1].color = Color.white;
                    _imgGround[i - 1].color = Color.white;
                }
            }
            else
            {
                _imgBattleList[i].GetComponent<Image>().color = new Color(0.25f, 0.25f, 0.25f, 1.0f);
                if (i - 1 != -1)
                {
                    _imgRoad[i - 1].color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
                    _imgGround[i - 1].color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
                }
            }
        }
    }

    public override void Awake()
    {
        base.Awake();
        GameSceneClass._gUIBossPopup = this;
        DontDestroyOnLoad(gameObject);
        _selectDiffi = (eDifficulty)UserStageData._bossSelectDiff;
        _btnBallList = new Button[_bossBall.Length];
        _selectIdx = UserStageData._bossSelectIdx;

        for (int i = 0; i < _bossBall.Length; i++)
        {
            // Copied per iteration so each listener keeps its own 1-based index, since a for-loop
            // variable is shared by every closure.
            int idx = i + 1;
            _btnBallList[i] = _bossBall[i].GetComponent<Button>();
            _btnBallList[i].onClick.AddListener(() =>
            {
                OnClickBall(idx);
            });
        }

        _btnBattle.onClick.AddListener(() =>
        {
            OnClickBattle();
        });
        // The restored _selectIdx must be 1-based and within _bossBall, because OnClickBall
        // indexes by idx - 1.
        OnClickBall(_selectIdx);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Rebuilds the view from the current clear list each time the popup opens.
        OnClickBall(_selectIdx);
        // Battle is usable when _FirstReturn is positive; otherwise only once entry 49 of
        // _stageDataList is cleared. The green tint marks it usable.
        if (UserData._FirstReturn > 0)
        {
            _btnBattle.enabled = true;
            _btnBattle.image.color = new Color(0f, 1.0f, 0.627451f, 1.0f);
            return;
        }
        if (!UserStageData._stageDataList[49]._clear)
        {
            _btnBattle.enabled = false;
            _btnBattle.image.color = Color.white;
            return;
        }
        _btnBattle.enabled = true;
        _btnBattle.image.color = new Color(0f, 1.0f, 0.627451f, 1.0f);
    }

    public void OutLineActive()
    {
        for (int i = 0; i < _outLineList.Length; i++)
        {
            _outLineList[i].SetActive(i == _selectIdx - 1);
        }
        // Copies a ball name set by UpdateText, so this must run after UpdateText.
        _txtSubTitle.text = _txtBallName[_selectIdx - 1].text;
    }

    public void StageClearSetting()
    {
        for (int i = 0; i < _flagList.Length; i++)
        {
            // Builds the clear ID for stage i at this difficulty: difficulty 2 and i = 0 give 3 +
            // 100 = 103, which matches the % 10 decoding in ClearList.
            int stageIdx = (int)_selectDiffi + 1 + (100 * (i + 1));
            _flagList[i].SetActive(UserStageData._champClearList.Contains(stageIdx));
            // A cleared stage shows its flag in place of its battle icon.
            _imgBattleList[i].SetActive(!UserStageData._champClearList.Contains(stageIdx));
        }
    }

    public void BossActive()
    {
        for (int i = 0; i < _spineList.Length; i++)
        {
            _spineList[i].SetActive(i == _selectIdx - 1);
        }
    }

    public void OnClickBall(int idx)
    {
        // Recounts first, because the white check below depends on the current _selectDiffi, which
        // a difficulty cell may have just changed.
        ClearList();

        // A locked stage keeps its grey tint and only shows an alert; the saved selection is left
        // as it was.
        if (_imgBattleList[idx - 1].GetComponent<Image>().color != Color.white)
        {
            GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Stage_36"));
            return;
        }


        // Persisted before the view refresh, and Awake restores it the next time the popup is
        // created.
        UserStageData._bossSelectDiff = (int)_selectDiffi;
        UserStageData._bossSelectIdx = idx;
        UserStageData.SaveData();
        _selectIdx = idx;
        BossActive();
        // Every text and drop box below reads this record, so it must be loaded first.
        UserData._selectChampData = DBLoader.GetChampWaveData(_selectIdx, _selectDiffi);
        Debug.LogWarning($"선택된 스테이지 : {UserData._selectChampData.StageIndex}");
        Debug.LogWarning($"챔피언 이름 : {UserData._selectChampData.ChampName}");
        UpdateText();
        OutLineActive();
        _imgDiff.sprite = _iconDiffList[(int)_selectDiffi];
        _imgDiff.SetNativeSize();
        RectTransform x = _imgDiff.GetComponent<RectTransform>();
        // Scales the icon to 40% of its native size: a 100 by 50 sprite ends at 40 by 20.
        x.sizeDelta = new Vector2(x.sizeDelta.x * 0.4f, x.sizeDelta.y * 0.4f);
        StageClearSetting();
    }

    public void UpdateText()
    {
        _txtDiffi.text = Global.getText(string.Format("UI_Difficulty_{0}", _selectDiffi));
        for (int i = 0; i < _txtBallName.Length; i++)
        {
            _txtBallName[i].text = string.Format("STAGE {0}", i + 1);
        }
        // The cost comes from the first etc stage row, the same value OnClickBattle deducts.
        _txtStamina.text = string.Format("-{0}", DBLoader.etcStageDts[0].NeedBossStamina);
        _txtBossLv.text = string.Format("LV{0} {1}", UserData._selectChampData.MonLv, Global.getText(string.Format("Champ_{0}", UserData._selectChampData.ChampName)));

        for (int i = 0; i < _boxList.Length; i++)
        {
            // Same slot rule as the difficulty cell: slot i is shown only while i <
            // DropBoxList.Count.
            _boxList[i].gameObject.SetActive(UserData._selectChampData.DropBoxList.Count - 1 >= i);
            _txtBoxNameList[i].gameObject.SetActive(UserData._selectChampData.DropBoxList.Count - 1 >= i);
            if (UserData._selectChampData.DropBoxList.Count - 1 < i)
                continue;

            _boxList[i].sprite = MGRes.instance.GetItemSprite((eITEM)UserData._selectChampData.DropBoxList[i]);
            _boxList[i].SetNativeSize();
            _txtBoxNameList[i].text = TextLoader.GetLocalizedText(eLocalTextType.ITEM, (int)UserData._selectChampData.DropBoxList[i]);
            // The rate is a fraction, so 0.25 shows as 25%. DropBoxEa is one count shared by every
            // box.
            _txtBoxPercent[i].text = string.Format("{0}%", UserData._selectChampData.DropBoxRate[i] * 100);
            _txtBoxCnt[i].text = string.Format("x{0}", UserData._selectChampData.DropBoxEa);
        }
    }

    public void OnClickDiff()
    {
        _uiDiff.Init(_selectIdx);
    }

    public void OnClickBattle()
    {
        // Applies the same gate as OnEnable: unless _FirstReturn is positive, nothing happens
        // until entry 49 is cleared.
        if(UserData._FirstReturn > 0)
        {

        }
        else
        {
            if (!UserStageData._stageDataList[49]._clear)
            {
                return;
            }
        }

        MGSound._instance.playEff("fx_click_02", 1f, false);

        // Without enough stamina, the stamina UI opens in place of the battle.
        if (UserStageData._staminaCnt >= DBLoader.etcStageDts[0].NeedBossStamina)
        {
            // The mode flag, the cleared normal stage and the zeroed reward totals are all set
            // before the scene change and before startChampWave.
            Global._bDuringChampMode = true;
            UserStageData._selectStage = null;
            UserStageData.UseStamina(DBLoader.etcStageDts[0].NeedBossStamina);
            if (SystemInfo.deviceType == DeviceType.Handheld)
            {
                // The frame rate is capped at 45 on handheld devices only.
                Application.targetFrameRate = 45;
            }
            GameSceneClass._gMGGame._gStageManager._rewardGoldTemp = 0;
            GameSceneClass._gMGGame._gStageManager._victoryRewardJewel = 0;
            GameSceneClass._gTopBarUiRoot.initTopBarGameStart();
            UserData._rewardExp = 0;
            MGScene.instance.changeUiGo(eSceneName.Game);
            GameSceneClass._gMGGame._gStageManager.startChampWave();
            GameSceneClass._gGameUiRoot.ResetStorageMaxPopup();
            GameSceneClass._gTopBarUiRoot._topSubOption.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            GameSceneClass._gTopBarUiRoot.OnClickStamina();
        }
    }
}

public class UIDifficultyPopup : UIPopup
{
    public List<GDEChampWaveData> _gdeList;
    public List<UIBossDiffiCell> _cellList = new List<UIBossDiffiCell>();
    /// <summary>
    /// Shows the chooser for one stage and fills its cells from that stage's wave records.
    /// </summary>
    public void Init(int stageIdx)
    {
        gameObject.SetActive(true);
        _gdeList = DBLoader.GetChampWaveListData(stageIdx);
        SetiingCellList();
    }

    public void SetiingCellList()
    {
        // Cell i takes record i, so _gdeList needs at least as many entries as _cellList.
        for (int i = 0; i < _cellList.Count; i++)
        {
            _cellList[i].Init(_gdeList[i]);
        }
    }
}
