/*
 * Handles the ship reward popup. The reward of timed entry 0 is read on each enable. The normal
 * option adds that amount as both wood and jewel. The ad option closes at once, and its callback
 * adds twice the amount and logs the event.
 */
using System.Text;
using NiobiumStudios;
using UnityEngine;

public class UIShowShipReward : MonoBehaviour
{
    private StringBuilder _mySb;
    public UIPopup _myPopupObj;
    public GameObject _myTopUiObj;

    private Reward myReward;
    private readonly int adsVal = 2;

    private void Awake()
    {
        _mySb = new StringBuilder();
    }

    private void OnEnable()
    {
        myReward = DailyRewardsCore<TimedRewards>.instance.GetReward(0);
    }

    public void OnClickShipNormal()
    {
        GameSceneClass._gUiCurrency.UpdateWood(myReward.reward, true);
        GameSceneClass._gUiCurrency.UpdateJewel(myReward.reward, true);

        _myTopUiObj.transform.SetAsFirstSibling();
        _myPopupObj.OnClose();
    }

    public void OnClickShipAds()
    {
        // Nothing is granted here; currency arrives only if the ad service calls RewardDone.
        AdNetworkManager.instance.ShowRewardAd("Coin", myReward.reward, RewardDone);

        _myTopUiObj.transform.SetAsFirstSibling();
        _myPopupObj.OnClose();
    }

    private void RewardDone()
    {
        // adsVal doubles the grant, e.g. reward 50 gives 100 wood and 100 jewel.
        GameSceneClass._gUiCurrency.UpdateWood(adsVal * myReward.reward, true);
        GameSceneClass._gUiCurrency.UpdateJewel(adsVal * myReward.reward, true);

        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(10, 1);
    }
}
