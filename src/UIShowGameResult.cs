/*
 * Fills the end-of-battle result panel each time it is enabled, then returns to the lobby.
 * OnEnable reads the stage and champ flags, the stage manager's reward totals and the game UI
 * root's win/lose flag. It blanks the wood and jewel rewards when storage is full and shows one
 * icon box per item picked up in the wave. A coroutine then waits 3.5 seconds and loads the Lobby
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// DB데이터와 관련된 내용을 다루기 위한 선언을 해준다.
using GameDataEditor;

public class UIShowGameResult : MonoBehaviour {

    private Animator _myAni;


    public GameObject[] _boxList;

    System.Text.StringBuilder _mySb;


    public GameObject _goWin;
    public GameObject goLose;
    public Text _winText;
    public Text _stageText;
    public Text _killText;
    public Text deathText;
    public Text _rewardText;
    public Text _goldText;
    public Text _woodText;
    public Text _oreText;
    public Text _getExp;
    public Text _stoneText;
    public Image _imgBack;

    // Use this for initialization
    void Awake() {
        _mySb = new System.Text.StringBuilder();
    }


    void OnEnable() {
        _mySb.Remove(0, _mySb.Length);

        if (UserStageData._selectStage == null && !Global._bDuringChampMode) //스테이지에서 반환되면 여기로 반환되니까 스토리으로 온 경우만 스테이지 없음 표시
        {
            // The wave number is the wave idx minus IFPlusIdx. For example, idx 105 with IFPlusIdx
            // 100 shows NEXT WAVE 5.
            _mySb.AppendFormat("NEXT WAVE {0}", UserData._myWaveData.idx - DBLoader.extraValDts[0].IFPlusIdx);
            _stageText.text = _mySb.ToString();
        }
        else
        {
            _stageText.text = string.Empty;
        }

        // The champ flag is cleared after it is read, so the next result panel counts as a story
        // run unless the flag is set again.
        Global._bDuringChampMode = false;

        _rewardText.text = Global.getText("Popup_GameResult_Reward");
        _stoneText.text = GameSceneClass._gGameUiRoot._stoneCnt.ToString();
        _goldText.text = Util.GetNumberByKMBT(GameSceneClass._gMGGame._gStageManager._rewardGoldTemp);
        _getExp.text = string.Format("+{0}", UserData._rewardExp);

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("{0}", GameSceneClass._gMGGame._gStageManager._victoryRewardJewel);
        Debug.LogWarning("_mySb.ToString(); :" + _mySb.ToString());
        _woodText.text = _mySb.ToString();
        _oreText.text = _mySb.ToString();

        _goWin.SetActive(GameSceneClass._gGameUiRoot._bWinLose);
        goLose.SetActive(!GameSceneClass._gGameUiRoot._bWinLose);

        if (GameSceneClass._gGameUiRoot._bWinLose)
            _winText.text = Global.getText("Popup_GameResult_Win_name");
        else
            _winText.text = Global.getText("Popup_GameResult_Lose_name");

        // Uses the same cap as the currency bar, built from bldg_storage upgrades. When a balance
        // is at or over the cap, its reward text shows 0.
        var storage = DBLoader.extraValDts[0].StorageCnt;
        if (UserData.GetBldg("bldg_storage") != null)
            storage = UserData.GetBldg("bldg_storage")._upgradeCnt > 0 ? DBLoader.extraValDts[0].StorageCnt + UserData.GetBldg("bldg_storage")._upgradeCnt * (int)DBLoader.GetBldgData("bldg_storage").UpgradeVal : DBLoader.extraValDts[0].StorageCnt;

        if (UserData._myJewel >= storage)
            _oreText.text = "0";
        if (UserData._myWood >= storage)
            _woodText.text = "0";

        List<int> itemList = new List<int>();
        if (UserItemData._waveGetItem.Count != 0)
        {
            for (int i = 0; i < UserItemData._waveGetItem.Count; i++)
            {
                itemList.Add(UserItemData._waveGetItem[i]._iNo);
            }
        }

        // Box i shows item i when i < itemList.Count and is hidden otherwise. For example, 2 items
        // and 4 boxes show boxes 0 and 1. Items beyond the last box are not shown.
        for (int i = 0; i < _boxList.Length; i++)
        {
            if (itemList.Count - 1 < i)
            {
                _boxList[i].SetActive(false);
            }
            else
            {
                _boxList[i].SetActive(true);
                _boxList[i].GetComponent<Image>().sprite = MGRes.instance.GetItemSprite(itemList[i]);
            }
        }
        StartCoroutine("AutoPassDelay");
    }

    IEnumerator AutoPassDelay()
    {
        yield return new WaitForSeconds(3.5f);
        MGScene.instance.changeSceneWithLoading(eSceneName.Lobby);
    }
}
