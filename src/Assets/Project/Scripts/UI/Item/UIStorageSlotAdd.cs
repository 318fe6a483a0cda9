/*
 * Shows or hides a storage-extension slot for the item board's current tab (0 for items, 1 for
 * gems) and runs the ad flow that extends that storage. Init sets visibility from the selected
 * storage tab and the unlocked storage count, and shows the remaining ad count. A click with more
 * than one ad left plays an interstitial and lowers the saved counter. With exactly one left it
 * plays a reward ad, and rewardDone adds a storage slot and resets the counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStorageSlotAdd : MonoBehaviour
{
    public Text _txtGold;
    public Text _txtWood;
    public Text _txtJewel;
    public Text _txtAdsCnt;

    bool _needCheck = false;

    public void Init()
    {
        // For a tab index other than 0 or 1, max stays -1, so the test below compares against -2.
        int max = -1;
        if(GameSceneClass._gUIItemBoard._tabIdx == 0)
        {
            max = UserItemData._itemStorageCnt;
            _txtAdsCnt.text = string.Format(Global.getText("UI_ADS_LEFT"), UserData._AdsItemCnt);
        }
        else if (GameSceneClass._gUIItemBoard._tabIdx == 1)
        {
            max = UserItemData._gemStorageCnt;
            _txtAdsCnt.text = string.Format(Global.getText("UI_ADS_LEFT"), UserData._AdsGemCnt);
        }

        // With 3 storages unlocked, max is 3: storage tab 3 shows the slot and tab 2 hides it.
        if (GameSceneClass._gUIItemBoard._storageTabIdx > max - 1)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }

        SetTextColor();
    }

    public void SetTextColor()
    {
    }

    public void OnClickExtension()
    {
        if (GameSceneClass._gUIItemBoard._tabIdx == 0)
        {
            if (UserData._AdsItemCnt > 1)
            {
                // With no interstitial loaded, this only requests one and leaves the counter
                // alone, so the player has to click again after it loads.
                if (!AdNetworkManager.instance.IsInterstitialAdLoaded())
                {
                    AdNetworkManager.instance.RequestInterstitial();
                    return;
                }
                else
                {
                    AdNetworkManager.instance.ShowInterstitialAd();
                    // The count drops as soon as the ad is shown, without waiting for it to close,
                    // and is saved under the same prefs key it is read from.
                    UserData._AdsItemCnt--;
                    PlayerPrefEx.setInt("_AdsItemCnt" , UserData._AdsItemCnt );
                    _txtAdsCnt.text = string.Format(Global.getText("UI_ADS_LEFT"), UserData._AdsItemCnt);
                }
             
              
            }
            else if (UserData._AdsItemCnt == 1)
            {
                // The counter is not decremented here because rewardDone overwrites it. A count of
                // 0 or below does nothing.
                AdNetworkManager.instance.ShowRewardAd("_AdsItemCnt", 1, rewardDone);
            }
        }
        else if (GameSceneClass._gUIItemBoard._tabIdx == 1)
        {
            if (UserData._AdsGemCnt > 1)
            {
                if (!AdNetworkManager.instance.IsInterstitialAdLoaded())
                {
                    AdNetworkManager.instance.RequestInterstitial();
                    return;
                }
                else
                {
                    AdNetworkManager.instance.ShowInterstitialAd();
                    UserData._AdsGemCnt--;
                    PlayerPrefEx.setInt("_AdsGemCnt", UserData._AdsGemCnt);
                    _txtAdsCnt.text = string.Format(Global.getText("UI_ADS_LEFT"), UserData._AdsGemCnt);
                }
            }
            else if (UserData._AdsGemCnt == 1)
            {
                AdNetworkManager.instance.ShowRewardAd("_AdsGemCnt", 1, rewardDone);
            }
        }
    }

    private void rewardDone()
    {
        if (GameSceneClass._gUIItemBoard._tabIdx == 0)
        {
            UserItemData._itemStorageCnt++;
            // Restarts the cycle with the StorageAdsCnt value from the first reward table row.
            UserData._AdsItemCnt = DBLoader.rewardDts[0].StorageAdsCnt;
            PlayerPrefEx.setInt("_AdsItemCnt", UserData._AdsItemCnt);
            _txtAdsCnt.text = string.Format(Global.getText("UI_ADS_LEFT"), UserData._AdsItemCnt);
            GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req((int)InterstitialAdsSystem.AdsSystemType.ItemStorage, 2);
        }
        else if (GameSceneClass._gUIItemBoard._tabIdx == 1)
        {
            UserItemData._gemStorageCnt++;
            UserData._AdsGemCnt = DBLoader.rewardDts[0].StorageAdsCnt;
            PlayerPrefEx.setInt("_AdsGemCnt", UserData._AdsGemCnt);
            _txtAdsCnt.text = string.Format(Global.getText("UI_ADS_LEFT"), UserData._AdsGemCnt);
            GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req((int)InterstitialAdsSystem.AdsSystemType.GemStorage, 2);
        }

        // Refreshes the storage tabs before saving the larger count. The slot then hides itself.
        GameSceneClass._gUIItemBoard.StorageTabEnableSetting();
        UserItemData.SaveData();
        MGSound._instance.playEff("00_gt_sfx_item_storage_extend");
        gameObject.SetActive(false);
    }
}
