/*
 * Offers gold for watching a rewarded ad. OnEnable computes the gold from the current wave and the
 * first reward row, and the reward button starts the ad. RewardDone then credits the gold, hides
 * the lobby ads popup and logs the view. Starting an ad or closing the popup resets the
 * auto-balance play count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using PegasusLib;
public class UIPopupAds : MonoBehaviour
{
    private StringBuilder _mySb;
    public Button getRewardButton;
    public Button closeButton;

    public Text goldText;

    private double rewardGold; 

    private void Awake()
    {
        _mySb = new StringBuilder();

        getRewardButton.onClick.RemoveAllListeners();
        getRewardButton.onClick.AddListener(() => btnGetReward());

        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(() => btnClose());
    }

    void OnEnable()
    { 
        // Example: wave idx 10, WinGold 5 and BattleValue {5, 2} give 50 gold. That is doubled to
        // 100 because 10 is a multiple of 5, then scaled by AdsVal.
        double _myReward = UserData._myWaveData.idx * DBLoader.rewardDts[0].WinGold;

        if (UserData._myWaveData.idx % (int)DBLoader.rewardDts[0].BattleValue[0] == 0)
            _myReward = _myReward * DBLoader.rewardDts[0].BattleValue[1];

        rewardGold = _myReward * DBLoader.rewardDts[0].AdsVal;
        goldText.text = Util.GetNumberByKMBT(rewardGold);

        getRewardButton.interactable = true;
    }

    private void btnGetReward()
    {
        // Nothing happens until an ad is loaded. The button is then disabled so a second tap
        // cannot start another ad, and close or the next enable turns it back on.
        if (AdNetworkManager.instance.IsRwdAdLoaded() == false) return;

        getRewardButton.interactable = false;

        AdNetworkManager.instance.ShowRewardAd("Coin", (int)rewardGold, RewardDone);
        UserData._myAutoBalData.playCount = 0;
        MGSound._instance.playEff("fx_click_02");
        
    }

    private void btnClose()
    {
        gameObject.SetActive(false);
        MGSound._instance.playEff("fx_click_02");
        UserData._myAutoBalData.playCount = 0;
        getRewardButton.interactable = true;
    }

    void RewardDone()
    {
        Debug.Log("RewardDone");
        GameSceneClass._gUiCurrency.UpdateGold(rewardGold, true);
        GameSceneClass._gLobbyUiRoot._adsPopupObj.gameObject.SetActive(false);
        UserData._myAutoBalData.playCount = 0;
        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(3, 1);
    }
}
