/*
 * Keeps stage progress and stamina in static fields, with StageData as the per-stage record of
 * index, clear flag and reward flag. Init loads the selection state, progress indices, stamina and
 * stage list, and fills defaults for unset values. It then calls SaveData so those defaults
 * persist. Stamina and keys follow one rule: a spend that takes the count from at or above its cap
 * to below it starts the refill timer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable]
public class StageData
{
    public int _idx;
    public bool _clear;
    public bool _rewarded;

    public StageData() { }

    public void InitData(int idx, bool clear, bool rewarded)
    {
        _idx = idx;
        _clear = clear;
        _rewarded = rewarded;
    }
}

[Serializable]
public class UserStageData
{
    static public int _bossSelectIdx = 0;
    static public int _bossSelectDiff;
    static public StageData _selectStage = null;
    static public int _staminaCnt;
    static public int _staminaMax;
    static public int _staminaReloadTime;
    static public int _staminaEndTime;
    static public int _ifIdx = 0;
    static public int _ifBsetIdx = 0;
    static public int _bestStageIdx = 0;
    static public int _ifReward = 0;
    static public int _mapTutorial = 0;
    static public int _mapInfoPopup = 0;
    static public string _mapName;
    static public int _newIcon = 0;
    static public int _champNewIcon = 0;
    static public int _selectDiff;
    static public int _starBugCheck = 0;
    
    public static List<int> _starReward = new List<int>();
    public static List<int> _champClearList = new List<int>();
    public static List<StageData> _stageDataList = new List<StageData>();

    public static void Init()
    {
        _selectStage = null;
        
        _staminaEndTime = PlayerPrefEx.getInt("_staminaEndTime");
        _mapInfoPopup = PlayerPrefEx.getInt("_mapInfoPopup");
        _bossSelectDiff = PlayerPrefEx.getInt("_bossSelectDiff");
        _bossSelectIdx = PlayerPrefEx.getInt("_bossSelectIdx");
        _newIcon = PlayerPrefEx.getInt("_newIcon");
        _champNewIcon = PlayerPrefEx.getInt("_champNewIcon");
        _selectDiff = PlayerPrefEx.getInt("_selectDiff");
        // 0 means unset and becomes 1; it is not saved here, but SaveData at the end of Init
        // writes it.
        if(_bossSelectIdx == 0)
        {
            _bossSelectIdx = 1;
        }
        _ifIdx = PlayerPrefEx.getInt("_ifIdx");
        _ifBsetIdx = PlayerPrefEx.getInt("_ifBsetIdx");
        // This runs before _ifIdx is defaulted to 1 below, so on fresh data it copies 0 and saves
        // 0.
        if (_ifBsetIdx == 0)
        {
            _ifBsetIdx = _ifIdx;
            PlayerPrefEx.setInt("_ifBsetIdx", _ifBsetIdx);
        }

        _bestStageIdx = PlayerPrefEx.getInt("_bestStageIdx");
        if (_bestStageIdx == 0)
        {
            _bestStageIdx = 1;
        }

        _ifReward = PlayerPrefEx.getInt("_ifReward");
        _mapTutorial = PlayerPrefEx.getInt("_mapTutorial");

        if (_ifIdx == 0)
        {
            _ifIdx = 1;
            PlayerPrefEx.setInt("_ifIdx", _ifIdx);
        }

        // Cap and reload period come from the first row of the stage table and are not saved.
        _staminaMax = DBLoader.etcStageDts[0].BaseStamina;
        _staminaReloadTime = DBLoader.etcStageDts[0].TimeStamina;
        _staminaCnt = PlayerPrefEx.getInt("_staminaCnt");

        // 0 means no timer yet, so one is started at the current time plus one reload period.
        if (_staminaEndTime == 0)
        {
            _staminaEndTime = Util.GetUnixTime() + _staminaReloadTime;
            PlayerPrefEx.setInt("_staminaEndTime", _staminaEndTime);
        }

        // A stored -1 with stamina below the cap is restarted the same way.
        if(_staminaEndTime == -1 && _staminaCnt < _staminaMax)
        {
            _staminaEndTime = Util.GetUnixTime() + _staminaReloadTime;
        }

        _stageDataList = PlayerPrefEx.getList<StageData>("_stageDataList");
        // On a fresh list, stamina is filled to the cap and stages 1 to 150 are created, none
        // cleared or rewarded.
        if (_stageDataList.Count == 0 || _stageDataList == null)
        {
            _staminaCnt = _staminaMax;
            for (int i = 0; i < 150; i++)
            {                
                StageData _data = new StageData();
                _data.InitData(i + 1, false, false);
                _stageDataList.Add(_data);
            }
        }

        // A save holding 50 stages is extended with indexes 51 to 150, giving 150 entries.
        if (_stageDataList.Count <= 50)
        {
            for (int i = 50; i < 150; i++)
            {                
                StageData _data = new StageData();
                _data.InitData(i + 1, false, false);
                _stageDataList.Add(_data);
            }
        }

        _starBugCheck = PlayerPrefEx.getInt("_starBugCheck");

        _starReward = PlayerPrefEx.getList<int>("_starReward");
       

        // Runs once. While the saved flag is 0, entries 108 and 109 are removed from the star
        // reward list. The flag is then saved as 1, so later loads skip this step.
        if(_starBugCheck == 0)
        {
            if(_starReward.Contains(108))
            {
                _starReward.Remove(108);
            }

            if (_starReward.Contains(109))
            {
                _starReward.Remove(109);
            }

            _starBugCheck = 1;
            PlayerPrefEx.setInt("_starBugCheck", _starBugCheck);
        }
            
        _champClearList = PlayerPrefEx.getList<int>("_champClearList");
        SaveData();
    }

    /// <summary>
    /// Searches on _idx rather than list position and returns null when no stage has that index.
    /// </summary>
    public static StageData GetStageData(int idx)
    {
        for (int i = 0; i < _stageDataList.Count; i++)
        {
            if (_stageDataList[i]._idx == idx)
            {
                return _stageDataList[i];
            }
        }
        return null;
    }

    public static void SaveData()
    {      
        PlayerPrefEx.setList<int>("_starReward", _starReward);
        PlayerPrefEx.setList<int>("_champClearList", _champClearList);
        PlayerPrefEx.setList<StageData>("_stageDataList", _stageDataList);
        PlayerPrefEx.setInt("_staminaEndTime", _staminaEndTime);
        PlayerPrefEx.setInt("_staminaCnt", _staminaCnt);
        PlayerPrefEx.setInt("_newIcon", _newIcon);
        PlayerPrefEx.setInt("_champNewIcon", _champNewIcon);
        PlayerPrefEx.setInt("_ifIdx", _ifIdx);
        PlayerPrefEx.setInt("_ifBsetIdx", _ifBsetIdx);
        PlayerPrefEx.setInt("_bestStageIdx", _bestStageIdx);
        PlayerPrefEx.setInt("_ifReward", _ifReward);
        PlayerPrefEx.setInt("_mapTutorial", _mapTutorial);
        PlayerPrefEx.setInt("_bossSelectDiff", _bossSelectDiff);
        PlayerPrefEx.setInt("_bossSelectIdx", _bossSelectIdx);
        PlayerPrefEx.setInt("_selectDiff", _selectDiff);
        PlayerPrefEx.setInt("_mapInfoPopup", _mapInfoPopup);
    }

    /// <summary>
    /// diff is a list offset: the loop counts cleared stages in positions diff to diff+49. On a
    /// freshly built list, 0 covers stages 1 to 50 and 50 covers stages 51 to 100. A range past the
    /// end of the list throws.
    /// </summary>
    public static int GetClearStarCnt(int diff = 0)
    {
        int retVal = 0;
        for (int i = diff; i < diff+50; i++)
        {
            if(_stageDataList[i]._clear)
            {
                Debug.LogWarning(_stageDataList[i]._idx);
                retVal++;
            }
        }
        return retVal;
    }

    static public void AddStamina(int cnt)
    {
        // There is no cap check, so stamina can rise above _staminaMax; the change is saved at
        // once.
        _staminaCnt += cnt;
        SaveData();
    }

    static public void UseStamina(int cnt)
    {
        // A request above the current count is ignored.
        if (cnt > _staminaCnt) return;

        // Only a crossing starts the timer. With cap 30 and count 30, spending 5 gives 25 and a
        // timer of now plus the reload period. Spending another 5 from 25 leaves the timer
        // unchanged.
        if (_staminaCnt >= _staminaMax && (_staminaCnt - cnt) < _staminaMax)
        {
            _staminaEndTime = Util.GetUnixTime() + _staminaReloadTime;
        }

        _staminaCnt -= cnt;

        SaveData();
    }

    static public void AddKey(int cnt)
    {
        // Keys live in UserItemData, and both key methods save through its SaveData.
        UserItemData._keyCnt += cnt;
        UserItemData.SaveData();
    }

    static public void UseKey(int cnt)
    {
        if (cnt > UserItemData._keyCnt) return;

        // Same crossing rule as stamina, using GetKeyMaxCnt as the cap and the item table's
        // KeyCoolTime as the wait.
        if (UserItemData._keyCnt >= UserItemData.GetKeyMaxCnt() && (UserItemData._keyCnt - cnt) < UserItemData.GetKeyMaxCnt())
        {
            UserItemData._keyEndTime = Util.GetUnixTime() + DBLoader.itemEtcDts[0].KeyCoolTime;
        }

        UserItemData._keyCnt -= cnt;

        UserItemData.SaveData();
    }
}
