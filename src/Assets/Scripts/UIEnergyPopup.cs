/*
 * Popup for refilling energy, with three shop offers taken from fixed shop keys and a rewarded ad
 * capped at five watches that adds stamina. Init refreshes the texts and the look of the ad
 * button. Update copies the count and timer shown by the top-bar stamina widget.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIEnergyPopup : UIPopup
{
    public Text _txtCnt;
    public Text _txtTime;
    public Text _txtAdCnt;
    public Text _txtAdAddCnt;
    public Text[] _txtDescList;
    public Text[] _txtPriceList;
    public Button _btn;

    /// <summary>
    /// Shop keys for the three offers; the index passed to OnClickBuy picks one of them.
    /// </summary>
    int[] _keyIdx = new int[3] { 25, 26, 27 };

    public override void Awake()
    {
        base.Awake();
        GameSceneClass._gUIEnergyPopup = this;
        // Kept across scene loads, so the static reference set above stays valid.
        DontDestroyOnLoad(gameObject);

        _txtAdAddCnt.text = string.Format("X{0}", DBLoader.etcStageDts[0].EnergyAddCnt);
    }

    public void OnClickBuy(int idx)
    {
        GameSceneClass._gLobbyUiRoot._shopPopupObj.DrawUI(DBLoader.GetShopData(_keyIdx[idx]));
        gameObject.SetActive(false);
    }
    public void OnClickAd()
    {
        // Uses the same cap of 5 as the counter text and the gray button in Init.
        if (UserData._energyAdsCnt >= 5)
            return;
        AdNetworkManager.instance.ShowRewardAd("Energy", DBLoader.etcStageDts[0].EnergyAddCnt, CompleteRewardAD);
    }

    /// <summary>
    /// Runs as the ad callback; it saves after counting the watch, then redraws so the counter and
    /// button show the new total.
    /// </summary>
    public void CompleteRewardAD()
    {
        UserStageData.AddStamina(DBLoader.etcStageDts[0].EnergyAddCnt);
        UserData._energyAdsCnt++;
        UserData.SaveAllData();
        Init();
        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(9, 1);
    }

    public void Init()
    {
        gameObject.SetActive(true);

        for (int i = 0; i < 3; i++)
        {
            GameDataEditor.GDEShopData dt = DBLoader.GetShopData(_keyIdx[i]);
            _txtDescList[i].text = string.Format("X{0}", dt.BasicVal[0]);
            _txtPriceList[i].text = string.Format("$ {0}", dt.Price);
        }

        _txtAdCnt.text = string.Format("{0}/{1}", UserData._energyAdsCnt, 5);

        if (UserData._energyAdsCnt >= 5)
        {
            _btn.image.sprite = MGRes.instance._grayBtn1;
            _txtAdCnt.color = Color.red;
        }
        else
        {
            _btn.image.sprite = MGRes.instance._greenBtn1;
            _txtAdCnt.color = Color.white;
        }
    }
    void Update()
    {
        _txtCnt.text = GameSceneClass._gTopBarUiRoot._uiStamina._txtCnt.text;
        _txtTime.text = GameSceneClass._gTopBarUiRoot._uiStamina._txtTime.text;
    }
}
