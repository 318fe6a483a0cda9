/*
 * Resets a run in exchange for reward stones. On enable it shows the current wave, the stone
 * reward and the remaining ad-return count. Either return path ends in processReturn, which grants
 * the stones, resets the saved wave, auto-balance, gate, hero, tower and minion data to level 1,
 * and then fades a black panel before loading the Lobby. The _bNormalReturn flag tells
 * processReturn which path called it, so that it can double the reward for the rewarded-ad path.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupReturn : UIPopup
{
    private StringBuilder _mySb;

    public Text _waveText;
    public Text _returnRewardText;
    public Text _txtDesc;
    public Text _adsReturnCntText;
    public Button _returnBtn;
    public Button _adsReturnBtn;

    /// <summary>
    /// Set true by btnReturn and false just before the rewarded ad, so the processReturn call made
    /// from rewardDone doubles the reward.
    /// </summary>
    bool _bNormalReturn = true;

    readonly int ADS_DOUBLE_VAL = 2;

    public override void Awake()
    {
        base.Awake();
        _mySb = new StringBuilder();
        // Clearing the listeners first means each click runs only the handler added here.
        _returnBtn.onClick.RemoveAllListeners();
        _returnBtn.onClick.AddListener(() => { btnReturn(); });
        _adsReturnBtn.onClick.RemoveAllListeners();
        _adsReturnBtn.onClick.AddListener(() => { btnAdsReturn(); });
    }

    public override void OnEnable()
    {
        base.OnEnable();
        _waveText.text = UserData._myWaveData.idx.ToString();
        _txtDesc.text = "1";
        // The reward is base * (1 + upgrades * 0.1), rounded for display. For example, a base of
        // 100 with 3 upgrades gives 130.
        _returnRewardText.text = (System.Convert.ToInt32(Global.GetReturnStoneNum() * (1 + UserTownData.GetRetunStonePlusUpgradeCnt() * 0.1f))).ToString();
        _adsReturnCntText.text = UserData._AdsReturnCnt.ToString();
    }

    void btnReturn()
    {
        _bNormalReturn = true;
        processReturn();
    }

    void btnAdsReturn()
    {
        // A count above 1 only shows an interstitial and decrements the count, with no return, so
        // a count of 3 takes two presses to reach 1. A count of 0 or less does nothing.
        if (UserData._AdsReturnCnt > 1)
        {
            AdNetworkManager.instance.ShowInterstitialAd();
            UserData._AdsReturnCnt -= 1;
            PlayerPrefEx.setInt("_AdsReturnCnt", UserData._AdsReturnCnt);
            _adsReturnCntText.text = UserData._AdsReturnCnt.ToString();
        }
        else if (UserData._AdsReturnCnt == 1)  // 보상형 광고
        {
            _bNormalReturn = false;
            // rewardDone is handed over as the callback, and the return happens inside it.
            AdNetworkManager.instance.ShowRewardAd("AdsReturn", 1, rewardDone);
        }
    }

    void rewardDone()
    {
        // Refills the ad count from the first reward table row, which restarts the interstitial
        // cycle.
        UserData._AdsReturnCnt = DBLoader.rewardDts[0].ReturnAdsCnt;
        PlayerPrefEx.setInt("_AdsReturnCnt", UserData._AdsReturnCnt);
        _adsReturnCntText.text = UserData._AdsReturnCnt.ToString();
        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(2, 2);
        processReturn();
    }

    void processReturn()
    {
        // Same formula as the display but unrounded. The ad path doubles it, so 130 becomes 260.
        double iRewardCnt = (Global.GetReturnStoneNum() * (1 + UserTownData.GetRetunStonePlusUpgradeCnt() * 0.1f));
        if (_bNormalReturn == false)
        {
            iRewardCnt *= ADS_DOUBLE_VAL;
        }

        GameSceneClass._gUiCurrency.UpdateEnhanceStone(iRewardCnt, true);

        // wave관련 데이터 초기화
        WaveData wData = new WaveData();

        UserData._intstiData._returnCnt++;

        wData.idx = 1;
        wData.groupMaxCount = DBLoader.extraValDts[0].MonGroupStart;
        wData.groupPtrnType = 1;
        wData.monSpwanType = 1;
        wData.monLevel = 1;
        // The best wave index is carried over into the fresh wave data, so it survives the reset.
        wData._myBestWaveIdx = UserData._myWaveData._myBestWaveIdx;

        UserData._myWaveData = wData;
        PlayerPrefEx.setClass<WaveData>("_myWaveData", UserData._myWaveData);

        // AutoBalanceData 초기화
        AutoBalanceData aData = new AutoBalanceData();
        aData.playCount = 0;
        aData.lossCount = 0;
        aData.winCount = 0;
        aData.monAvgLevel = 1f;

        UserData._myAutoBalData = aData;
        PlayerPrefEx.setClass<AutoBalanceData>("_myAutoBalData", UserData._myAutoBalData);

        UserData._GateLevel = 1;
        PlayerPrefEx.setInt("_GateLevel", UserData._GateLevel);

        // 히어로 data 초기화
        for (int i = 1500; i < 1508; i++)
        {
            // Only hero keys 1500 through 1507 that already exist are reset. Absent keys are
            // skipped, not added.
            if (UserData._myHeroData.ContainsKey((ePrefabs)i))
            {
                UserData._myHeroData[(ePrefabs)i]._myLv = 1;
            }
        }
        PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", UserData._myHeroData);

        // 소환사 data 초기화
        for (int i = 1302; i < 1332; i++)
        {
            // Tower keys 1302 through 1331 are handled the same way: only present entries are
            // reset.
            if (UserData._myTowerData.ContainsKey((ePrefabs)i))
            {
                UserData._myTowerData[(ePrefabs)i]._myLv = 1;
            }
        }
        PlayerPrefEx.setDic<ePrefabs, TowerData>("_myTowerData", UserData._myTowerData);

        UserData._FirstReturn += 1;
        PlayerPrefEx.setInt("_FirstReturn", UserData._FirstReturn);

        UserData._BowManData.lv = 1;
        UserData._BombManData.lv = 1;
        UserData._CatapultData.lv = 1;
        UserData._FootManData.lv = 1;

        PlayerPrefEx.setClass<MinionData>("_BowManData", UserData._BowManData);
        PlayerPrefEx.setClass<MinionData>("_FootManData", UserData._FootManData);
        PlayerPrefEx.setClass<MinionData>("_BombManData", UserData._BombManData);
        PlayerPrefEx.setClass<MinionData>("_CatapultData", UserData._CatapultData);

        // 로비로 보낸다
        UIRootLoading._gLoadingType = 1;
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut()
    {
        float alpha = 0f;

        bool bLoaded = true;
        Global._blackPannel.gameObject.transform.SetAsLastSibling();

        // Each pass adds one frame's deltaTime and then waits 0.025 seconds plus a frame, so alpha
        // climbs more slowly than real time. The loop ends on the pass after alpha reaches 1.
        while (bLoaded)
        {
            if (alpha < 1f)
                alpha += Time.deltaTime;
            else
                bLoaded = false;

            yield return new WaitForSeconds(0.025f);

            alpha = Mathf.Clamp(alpha, 0, 1);
            Global._blackPannel.color = new Color(Global._blackPannel.color.r, Global._blackPannel.color.g, Global._blackPannel.color.b, alpha);

            yield return null;
        }

        // The panel is set back to transparent before the Lobby load starts.
        alpha = 0f;
        Global._blackPannel.color = new Color(Global._blackPannel.color.r, Global._blackPannel.color.g, Global._blackPannel.color.b, alpha);

        MGScene.instance.changeSceneWithLoading(eSceneName.Lobby);
    }
}
