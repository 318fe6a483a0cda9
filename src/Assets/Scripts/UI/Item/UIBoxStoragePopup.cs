/*
 * Popup for extending box storage. On each enable SetTextColor shows the configured gold and
 * resource costs, colors any the player can't cover red, and switches the button to a max state
 * once _boxStorageUpCnt reaches StorageMaxCnt. OnClickExtension starts a rewarded ad and closes
 * the popup; the extension itself is applied in RewardDone, which the ad manager calls back.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UIBoxStoragePopup : UIPopup
{


    public Text _txtGold;
    public Text _txtWood;
    public Text _txtJewel;
    public Text _txtBTN;

    public Text _txtUpgrade;

    bool _needCheck = false;

    public Image _btnImg;

    Color ON_COLOR = new Color(0.286274523f, 0.270588249f, 0.254901975f); //73 69 65

    //보관상자 확장

    public override void Awake()
    {
        base.Awake();

        // Registers the instance in a static field so other screens can reach it.
        GameSceneClass._gUIBoxStoragePopup = this;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SetTextColor();
    }

    public void SetTextColor()
    {
        int tmpGoldVal = DBLoader.itemEtcDts[0].StorageNeedGold;
        int tmpWoodVal = DBLoader.itemEtcDts[0].StorageNeedRes;

        _txtGold.text = Util.GetThousandCommaText(tmpGoldVal);
        _txtWood.text = Util.GetThousandCommaText(tmpWoodVal);
        _txtJewel.text = Util.GetThousandCommaText(tmpWoodVal);

        // Starts true and drops to false as soon as any cost exceeds what the player holds.
        _needCheck = true;
        if (tmpGoldVal > UserData._myRealGold)
        {
            _txtGold.color = Color.red;
            _needCheck = false;
        }
        else
            _txtGold.color = ON_COLOR;

        if (tmpWoodVal > UserData._myWood)
        {
            _txtWood.color = Color.red;
            _needCheck = false;
        }
        else
            _txtWood.color = ON_COLOR;


        if (tmpWoodVal > UserData._myJewel)
        {
            _txtJewel.color = Color.red;
            _needCheck = false;
        }
        else
            _txtJewel.color = ON_COLOR;

        // The <= test turns the button gray once the count equals the cap, e.g. 5 extensions
        // against a cap of 5.
        if (DBLoader.itemEtcDts[0].StorageMaxCnt <= UserItemData._boxStorageUpCnt)
        {
            _btnImg.sprite = MGRes.instance._grayBtn;
            _txtBTN.text = Global.getText("UI_Town_UpgradeMax");
            _txtUpgrade.color = Color.red;
        }
        else
        {
            _btnImg.sprite = MGRes.instance._blueBtn;
            _txtBTN.text = string.Format(Global.getText("UI_Storage_Popup3"), DBLoader.itemEtcDts[0].BoxUpCnt);
            _txtUpgrade.color = Color.white;
        }

        _txtUpgrade.text = string.Format(Global.getText("UI_Storage_Popup2"), UserItemData._boxStorageUpCnt, DBLoader.itemEtcDts[0].StorageMaxCnt);
    }

    public void OnClickExtension()
    {
        MGSound._instance.playEff("fx_click_02");

        if (DBLoader.itemEtcDts[0].StorageMaxCnt <= UserItemData._boxStorageUpCnt)
        {
            return;
        }

        AdNetworkManager.instance.ShowRewardAd("Extention", 1, RewardDone);
        // The popup closes right away, so RewardDone may run after it is gone; RewardDone touches
        // only saved data and the item board.
        OnClose();
    }

    void RewardDone()
    {
        // Saved immediately after the increment so the extra capacity persists.
        UserItemData._boxStorageUpCnt++;
        UserItemData.SaveData();
        MGSound._instance.playEff("00_gt_sfx_item_storage_extend");
        // Refreshes the storage label on the item board as current box count over capacity.
        GameSceneClass._gUIItemBoard._txtTab3.text = string.Format(Global.getText("UI_Item_13"), UserItemData._myItemBoxList.Count, Util.GetBoxStorageCnt());

        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(5, 1);
    }
}
