/*
 * Shows and pays out the resources that workers gathered while the player was away. SetText has to
 * run first: it caps the elapsed time at WorkerTime * WorkerGetCnt, turns it into whole work
 * periods and stores the counts that both reward buttons pay. The normal reward pays once. The ad
 * reward plays a rewarded ad and, in its callback, pays adsVal times as much.
 */
using System;

public class UITownRewardPopup : UIPopup {

    public UnityEngine.UI.Text _txtGold;
    public UnityEngine.UI.Text _txtWood;
    public UnityEngine.UI.Text _txtJewel;

    public UnityEngine.UI.Image _adsBtnImg;

    private int goldWorkerCnt;
    private int woodWorkerCnt;
    private int jewelWorkerCnt;

    private int timeCnt;

    private double addGold;


    private bool _bLoadedAds;
    
    readonly int adsVal = 2;

    public override void OnEnable() {
        base.OnEnable();
        GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
    }
    private void OnDisable() {
        GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
    }
    void Update() {
        // Once an ad is seen as loaded, the flag stops further checks, so the button stays green
        // after that.
        if (!_bLoadedAds) {
            if (!AdNetworkManager.instance.IsRwdAdLoaded())
                _adsBtnImg.sprite = MGRes.instance._grayBtn;
            else {
                _adsBtnImg.sprite = MGRes.instance._greenBtn;
                _bLoadedAds = true;
            }
        }
    }

    public void SetText(int time) {
        var dataTime = DBLoader.extraValDts[0].WorkerTime;
        var dataCnt = DBLoader.extraValDts[0].WorkerGetCnt;
        
        if (time > dataTime * dataCnt)
        {
            time = dataTime * dataCnt;
        }
        
        goldWorkerCnt = UserTownData.GetWorkerUpgradeCnt(eWorkerType.GoldWorker);
        woodWorkerCnt = UserTownData.GetWorkerUpgradeCnt(eWorkerType.WoodWorker);
        jewelWorkerCnt = UserTownData.GetWorkerUpgradeCnt(eWorkerType.JewelWorker);
        // For example, WorkerTime 600 and time 1900 give 3 periods; any time beyond the cap has
        // already been cut back above.
        timeCnt = (int)System.Math.Truncate(time / (double)dataTime);
        // Gold per period is wave index * WinGold * WorkerGoldVal, truncated to int, then
        // multiplied by the periods here and by the gold worker count when shown and paid.
        addGold = (int)(UserData._myWaveData.idx * DBLoader.rewardDts[0].WinGold * DBLoader.extraValDts[0].WorkerGoldVal) * timeCnt;

        _txtGold.text = string.Format("{0}", addGold * goldWorkerCnt);
        _txtWood.text = string.Format("{0}", timeCnt * woodWorkerCnt);
        _txtJewel.text = string.Format("{0}", timeCnt * jewelWorkerCnt);

    }

    public void OnClickNormalReward() {

        GameSceneClass._gUiCurrency.UpdateGold(addGold * goldWorkerCnt, true);
        GameSceneClass._gUiCurrency.UpdateWood(timeCnt * woodWorkerCnt, true);
        GameSceneClass._gUiCurrency.UpdateJewel(timeCnt * jewelWorkerCnt, true);

        OnClose();
    }

    public void OnClickAdsReward() {

        // The amount passed to the ad is the doubled gold truncated to int; the reward is paid
        // only in RewardDone.
        AdNetworkManager.instance.ShowRewardAd("Coin", (int)(adsVal * (addGold * goldWorkerCnt)), RewardDone);
    }

    void RewardDone() {
        GameSceneClass._gUiCurrency.UpdateGold(adsVal * (addGold * goldWorkerCnt), true);
        GameSceneClass._gUiCurrency.UpdateWood(adsVal * (timeCnt * woodWorkerCnt), true);
        GameSceneClass._gUiCurrency.UpdateJewel(adsVal * (timeCnt * jewelWorkerCnt), true);
        
        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(1, 1);

        OnClose();
    }
}
