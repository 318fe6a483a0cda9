/*
 * Shows the chosen stage's number and stamina cost. On start it either spends the stamina, resets
 * the run's rewards and switches to the game scene, or opens the stamina UI when too little is
 * left.
 */
using UnityEngine;
using UnityEngine.UI;

// The chosen stage of the map and its start button: a panel of the map (its star reward box _uiGetBox opens from the map too)
public class UIStageDetail : MonoBehaviour
{
    public Text _txtTitle;
    public Text _txtStamina;
    public UIStageGetBox _uiGetBox;

    public StageData _stageData;

    public void Init(StageData stageData)
    {
        _stageData = stageData;
        // Numbers restart for each difficulty: index 73 shows (72 % 50) + 1 = 23.
        _txtTitle.text = string.Format("STAGE {0}", (_stageData._idx - 1) % 50 + 1);
        _txtStamina.text = string.Format("-{0}", GetNeedStamina());
    }

    // Stamina per difficulty (stages 1-50, 51-100, 101-150)
    int GetNeedStamina()
    {
        System.Collections.Generic.List<int> needList = DBLoader.etcStageDts[0].NeedStageStamina;
        // The difficulty is (index - 1) / 50, held to the list's last entry: index 120 gives entry
        // 2, or entry 1 if only two costs are listed.
        return needList[Mathf.Min((_stageData._idx - 1) / 50, needList.Count - 1)];
    }

    public void OnClickStart()
    {
        MGSound._instance.playEff("fx_click_02", 1f, false);

        if (_stageData == null)
            return;

        int needStamina = GetNeedStamina();
        if (UserStageData._staminaCnt >= needStamina)
        {
            UserStageData.UseStamina(needStamina);
            UserStageData._selectStage = _stageData;
            if (SystemInfo.deviceType == DeviceType.Handheld)
            {
                // Phones and tablets run the game at 45 frames per second; other device types keep
                // their rate.
                Application.targetFrameRate = 45;
            }
            // Gold and jewel rewards and gained experience start each run at zero, and the play
            // and ads counters count this start.
            GameSceneClass._gMGGame._gStageManager._rewardGoldTemp = 0;
            GameSceneClass._gMGGame._gStageManager._victoryRewardJewel = 0;
            GameSceneClass._gTopBarUiRoot.initTopBarGameStart();
            UserData._myAutoBalData.playCount++;
            UserData._myAutoBalData.adsCount++;
            UserData._rewardExp = 0;
            MGScene.instance.changeUiGo(eSceneName.Game);
            // stage waves come before the infinity waves (IFPlusIdx)
            UserData._myWaveData.idx = _stageData._idx;
            GameSceneClass._gMGGame._gStageManager.startWave();
            GameSceneClass._gGameUiRoot.ResetStorageMaxPopup();
            GameSceneClass._gTopBarUiRoot._topSubOption.SetActive(false);
        }
        else
        {
            GameSceneClass._gTopBarUiRoot.OnClickStamina();
        }
    }
}
