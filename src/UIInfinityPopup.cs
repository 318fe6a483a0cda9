/*
 * Opens the infinity wave mode. It shows the best wave, the current wave and the stamina cost, and
 * on start it spends stamina and launches a wave run from the saved infinity index. It registers
 * itself in GameSceneClass._gUIInfinityPopup on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIInfinityPopup : UIPopup
{
    public Text _txtStamina;
    public Text _txtWave;
    public Text _txtRewardWave;
    public Text _txtBestWave;
    public Image _imgReward;

    public Toggle[] _tgl;

    public Button _btnStart;
    public GameObject _goReturnLock;
    public GameObject _returnPopup;
    public override void Awake()
    {
        base.Awake();
        GameSceneClass._gUIInfinityPopup = this;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Every opening resets the toggles so that only the first is on.
        _tgl[0].isOn = true;
        _tgl[1].isOn = false;
        _tgl[2].isOn = false;
        _txtBestWave.text = string.Format(Global.getText("UI_IF_Popup1"), UserStageData._ifBsetIdx);
        // The return lock stays visible until the infinity index reaches 50.
        _goReturnLock.SetActive(UserStageData._ifIdx < 50);
        _txtStamina.text = string.Format("-{0}", DBLoader.etcStageDts[0].NeedIFStamina);
        _txtWave.text = string.Format("WAVE {0}", UserStageData._ifIdx);
    
        // Start is usable when _FirstReturn is positive; otherwise only after entry 21 of
        // _stageDataList is cleared.
        if (UserData._FirstReturn > 0)
        {
            _btnStart.enabled = true;
            _btnStart.image.color = new Color(0f, 1.0f, 0.627451f, 1.0f);
            return;
        }
        if (!UserStageData._stageDataList[21]._clear)
        {
            _btnStart.enabled = false;
            _btnStart.image.color = Color.white;
            return;
        }
        _btnStart.enabled = true;
        _btnStart.image.color = new Color(0f, 1.0f, 0.627451f, 1.0f);
    }

    public void Init()
    {
        gameObject.SetActive(true);
    }

    public void OnClickStart()
    {
        // The click sound plays before the gate, so it is heard even when the gate below returns
        // early.
        MGSound._instance.playEff("fx_click_02", 1f, false);
        if (UserData._FirstReturn > 0)
        {

        }
        else
        {
            if (!UserStageData._stageDataList[21]._clear)
            {
                return;
            }
        }

        // Without enough stamina, the stamina UI opens in place of the run.
        if (UserStageData._staminaCnt >= DBLoader.etcStageDts[0].NeedIFStamina)
        {
            UserStageData.UseStamina(DBLoader.etcStageDts[0].NeedIFStamina);
            UserStageData._selectStage = null;
            if (SystemInfo.deviceType == DeviceType.Handheld)
            {
                Application.targetFrameRate = 45;
            }
            GameSceneClass._gMGGame._gStageManager._rewardGoldTemp = 0;
            GameSceneClass._gMGGame._gStageManager._victoryRewardJewel = 0;
            GameSceneClass._gTopBarUiRoot.initTopBarGameStart();
            // Both auto-play counters go up once per started run.
            UserData._myAutoBalData.playCount++;
            UserData._myAutoBalData.adsCount++;
            UserData._rewardExp = 0;
            MGScene.instance.changeUiGo(eSceneName.Game);
            // The start wave is the saved index plus an offset: with _ifIdx 30 and IFPlusIdx 2 the
            // run starts at wave 32. It is set before startWave is called.
            UserData._myWaveData.idx = UserStageData._ifIdx + DBLoader.extraValDts[0].IFPlusIdx;
            GameSceneClass._gMGGame._gStageManager.startWave(-1, -1, -1);
            GameSceneClass._gGameUiRoot.ResetStorageMaxPopup();
            GameSceneClass._gTopBarUiRoot._topSubOption.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            GameSceneClass._gTopBarUiRoot.OnClickStamina();
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        MGSound._instance.playEff("fx_click_02", 1f, false);
    }
}
