/*
 * Shows a single shop product with its amount, price and matching icon, and starts the store
 * purchase when Buy is pressed. When the purchase succeeds, the handler reads the receipt for the
 * current platform. On Android and iPhone it sends the receipt to the game server and grants the
 * reward only after the server confirms. On other platforms it grants the reward at once. Rewards
 * are looked up by product name in DBLoader shop data, and packages grant their contents by
 * calling the reward method again for each product they list. Afterwards any open shop and package
 * popups are closed.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using JsonFx.Json;
using GameDataEditor;
using I2.Loc;

public class UIPopupShop : UIPopup
{
    public Button _btnBuy;

    public GDEShopData _shopData;

    public Text _txtDesc;
    public Text _txtPrice;

    public GameObject[] _iconObjs;

    /// <summary>
    /// Order must match _iconObjs, because UpdateIcon compares each enum's int value with the array
    /// index: Mana = 4 shows only _iconObjs[4].
    /// </summary>
    public enum eShopPopup
    {
        Gold = 0,
        Res,
        Speed2,
        Speed3,
        Mana,
        Work1,
        Work2,
        Bldg,
        Key1,
        Key2,
        Key3,
        Energy
    }
    public eShopPopup _iconType;

    public override void Awake()
    {
        _btnBuy.onClick.AddListener(() =>
        {
            OnClickBuyBtn();
        });
    }

    public void SetUI()
    {

    }

    /// <summary>
    /// Every pattern is checked in order and each match calls UpdateIcon again, so when a name
    /// matches several patterns the last match wins. When nothing matches, the icons keep the state
    /// left by an earlier call.
    /// </summary>
    public void DrawIconUI()
    {
        if (_shopData.Name.Contains("gold_")) UpdateIcon(eShopPopup.Gold);
        if (_shopData.Name.Contains("res_")) UpdateIcon(eShopPopup.Res);
        if (_shopData.Name.Contains("speed_"))
        {
            // Speed products of type ADVS use the Speed2 icon; any other type uses Speed3.
            if(_shopData.Type== "ADVS")
            {
                UpdateIcon(eShopPopup.Speed2);
            }
            else
            {
                UpdateIcon(eShopPopup.Speed3);
            }
        }
        if (_shopData.Name.Contains("mana_")) UpdateIcon(eShopPopup.Mana);
        if (_shopData.Name.Contains("work_1")) UpdateIcon(eShopPopup.Work2);
        if (_shopData.Name.Contains("work_2")) UpdateIcon(eShopPopup.Work2);
        if (_shopData.Name.Contains("bldg_1")) UpdateIcon(eShopPopup.Bldg);
        if (_shopData.Name.Contains("key_1")) UpdateIcon(eShopPopup.Key1);
        if (_shopData.Name.Contains("key_2")) UpdateIcon(eShopPopup.Key2);
        if (_shopData.Name.Contains("key_3")) UpdateIcon(eShopPopup.Key3);
        if (_shopData.Name.Contains("energy_")) UpdateIcon(eShopPopup.Energy);
    }

    /// <summary>
    /// Fills the texts straight from the data: BasicVal[0] = 500 and Price 4.99 give "X500" and "$
    /// 4.99". The popup is activated before the texts and icon are set.
    /// </summary>
    public void DrawUI(GDEShopData shopData)
    {
        _shopData = shopData;
        gameObject.SetActive(true);

        _txtDesc.text = string.Format("X{0}", shopData.BasicVal[0]);
        _txtPrice.text = string.Format("$ {0}", shopData.Price);

        DrawIconUI();
    }

    /// <summary>
    /// Reuses the texts already shown by a shop cell, so this popup shows exactly what the cell
    /// shows.
    /// </summary>
    public void DrawUI(UIShopBaseCell cell)
    {
        _shopData = cell._shopData;

        gameObject.SetActive(true);

        _txtDesc.text = cell._txtDesc.text;
        _txtPrice.text = cell._btnPriceText.text;

        DrawIconUI();
    }

    /// <summary>
    /// Only starts the store purchase by product name. The reward is granted later, in
    /// OnPurchaseSuccess.
    /// </summary>
    void OnClickBuyBtn()
    {
        MGSound._instance.playEff("fx_click_02", 1f, false);

        MGPurchaser.instance.BuyProduct(_shopData.Name);
    }

    public void OnClickClose()
    {
        MGSound._instance.playEff("fx_click_02", 1f, false);

        OnClose();
    }

    /// <summary>
    /// Activates exactly one icon, the one at index (int)type, and hides the rest. A type beyond
    /// the array length leaves all icons hidden.
    /// </summary>
    void UpdateIcon(eShopPopup type)
    {
        _iconType = type;
        for (int i = 0; i < _iconObjs.Length; i++)
        {
            _iconObjs[i].SetActive((int)type == i);
        }
    }

    /// <summary>
    /// Grants the reward for a product name. Most cases read BasicVal[0] of that product's shop
    /// data as the amount. A name with no case does nothing.
    /// </summary>
    void PurchasedProductReward(string goodsId)
    {
        switch (goodsId)
        {
            case "gold_2":
                GameSceneClass._gUiCurrency.UpdateGold((int)DBLoader.GetShopData(goodsId).BasicVal[0], true);
                break;

            case "gold_3":
                GameSceneClass._gUiCurrency.UpdateGold((int)DBLoader.GetShopData(goodsId).BasicVal[0], true);
                break;

            case "gold_4":
                GameSceneClass._gUiCurrency.UpdateGold((int)DBLoader.GetShopData(goodsId).BasicVal[0], true);
                break;

            case "res_2":
                // Both wood and jewel receive the same BasicVal[0] amount.
                GameSceneClass._gUiCurrency.UpdateWood((int)DBLoader.GetShopData(goodsId).BasicVal[0], true, true);
                GameSceneClass._gUiCurrency.UpdateJewel((int)DBLoader.GetShopData(goodsId).BasicVal[0], true, true);
                break;

            case "res_3":
                GameSceneClass._gUiCurrency.UpdateWood((int)DBLoader.GetShopData(goodsId).BasicVal[0], true, true);
                GameSceneClass._gUiCurrency.UpdateJewel((int)DBLoader.GetShopData(goodsId).BasicVal[0], true, true);
                break;

            case "res_4":
                GameSceneClass._gUiCurrency.UpdateWood((int)DBLoader.GetShopData(goodsId).BasicVal[0], true, true);
                GameSceneClass._gUiCurrency.UpdateJewel((int)DBLoader.GetShopData(goodsId).BasicVal[0], true, true);
                break;

            case "work_1":
                // Adds to the stored worker speed instead of setting it, so repeated purchases
                // stack, and saves it before the town UI is refreshed.
                UserData._workerSpeed += (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                PlayerPrefEx.setInt("_workerSpeed", UserData._workerSpeed);
                GameSceneClass._gTownUiRoot.SetWorkerSpeedX2();
                GameSceneClass._gTownSubUi.UpdateWorkerTime();
                print(UserData._workerSpeed);
                print("일꾼 속도 증가 구매");
                break;

            case "work_2":
                UserData._workerSpeed += (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                PlayerPrefEx.setInt("_workerSpeed", UserData._workerSpeed);
                GameSceneClass._gTownUiRoot.SetWorkerSpeedX2();
                GameSceneClass._gTownSubUi.UpdateWorkerTime();
                print(UserData._workerSpeed);
                print("일꾼 속도 증가 구매");
                break;

            case "bldg_1":
                // Stored as a flag of 1, then the shop board at lobby index 3 and the town
                // building icon are refreshed to reflect it.
                UserData._buildInstantly = 1;
                PlayerPrefEx.setInt("_buildInstantly", 1);
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().BattleCellCheck();
                GameSceneClass._gTownSubUi.UpdateBldgIcon();
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().PackageCheck();
                print("건물시간 없이 바로건설");
                break;

            case "speed_2":
                UserData.UpdateSpeed3((int)DBLoader.GetShopData(goodsId).BasicVal[0]);
                print("스피드 250개");
                break;

            case "speed_3":
                UserData.UpdateSpeed3((int)DBLoader.GetShopData(goodsId).BasicVal[0]);
                print("스피드 250개");
                break;

            case "speed_4":
                // Unlike speed_2 and speed_3, this case adds no amount and refreshes the shop
                // board cells and packages instead.
                UserData.BuySpeed();

                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().BattleCellCheck();
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().PackageCheck();
                print("스피드 무제한");
                break;

            case "mana_2":
                UserData.UpdateMana((int)DBLoader.GetShopData(goodsId).BasicVal[0]);
                print("마나 250개");
                break;

            case "mana_3":
                UserData.UpdateMana((int)DBLoader.GetShopData(goodsId).BasicVal[0]);
                print("마나 250개");
                break;

            case "mana_4":
                UserData.BuyAutoMana();
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().BattleCellCheck();
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().PackageCheck();
                print("마나 무제한");
                break;

            case "set_1":
                // Each BasicVal entry is cast to int and used as a shop-data number. The Name of
                // that entry is passed back into this method, so the package grants each listed
                // product's own reward: entries {12, 15} grant what products 12 and 15 grant.
                for(int j=0; j < DBLoader.GetShopData(goodsId).BasicVal.Count; j++)
                {
                    PurchasedProductReward(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                    print(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                }
                // The saved flag records that this package was bought. PackageCheck is called
                // after the flag is set, so it can see the new value.
                UserData._set1BuyCheck = 1;
                PlayerPrefEx.setInt("_set1BuyCheck", 1);
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().PackageCheck();
                print("패키지");
                break;

            case "set_2":
                for (int j = 0; j < DBLoader.GetShopData(goodsId).BasicVal.Count; j++)
                {
                    PurchasedProductReward(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                    print(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                }
                UserData._set2BuyCheck = 1;
                PlayerPrefEx.setInt("_set2BuyCheck", 1);
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().PackageCheck();
                print("패키지");
                break;

            case "set_3":
                for (int j = 0; j < DBLoader.GetShopData(goodsId).BasicVal.Count; j++)
                {
                    PurchasedProductReward(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                    print(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                }
                UserData._set3BuyCheck = 1;
                PlayerPrefEx.setInt("_set3BuyCheck", 1);
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().PackageCheck();
                print("패키지");
                break;

            case "set_4":
                for (int j = 0; j < DBLoader.GetShopData(goodsId).BasicVal.Count; j++)
                {
                    PurchasedProductReward(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                    print(DBLoader.GetShopData((int)DBLoader.GetShopData(goodsId).BasicVal[j]).Name);
                }
                // Unlike set_1 to set_3, this package stores no bought flag.
                GameSceneClass._gLobbyUiRoot._lobbyBoards[3].GetComponent<UIShopBoard>().PackageCheck();
                print("패키지");
                break;

            case "key_1":
                // Keys are added and saved first. The item-box board is refreshed only if one
                // exists.
                UserItemData._keyCnt += (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                UserItemData.SaveData();

                if (GameSceneClass._gUIItemBoxBoard != null)
                    GameSceneClass._gUIItemBoxBoard.UpdateKey();
                break;

            case "key_2":
                UserItemData._keyCnt += (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                UserItemData.SaveData();

                if (GameSceneClass._gUIItemBoxBoard != null)
                    GameSceneClass._gUIItemBoxBoard.UpdateKey();
                break;

            case "key_3":
                UserItemData._keyCnt += (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                UserItemData.SaveData();

                if (GameSceneClass._gUIItemBoxBoard != null)
                    GameSceneClass._gUIItemBoxBoard.UpdateKey();
                break;

            case "energy_1":
                // Stamina is added and saved, and the item-box board is refreshed only if it
                // exists.
                UserStageData.AddStamina((int)DBLoader.GetShopData(goodsId).BasicVal[0]);
                UserStageData.SaveData();
                if (GameSceneClass._gUIItemBoxBoard != null)
                    GameSceneClass._gUIItemBoxBoard.UpdateKey();
                break;

            case "energy_2":
                UserStageData.AddStamina((int)DBLoader.GetShopData(goodsId).BasicVal[0]);
                UserStageData.SaveData();
                if (GameSceneClass._gUIItemBoxBoard != null)
                    GameSceneClass._gUIItemBoxBoard.UpdateKey();
                break;

            case "energy_3":
                UserStageData.AddStamina((int)DBLoader.GetShopData(goodsId).BasicVal[0]);
                UserStageData.SaveData();
                if (GameSceneClass._gUIItemBoxBoard != null)
                    GameSceneClass._gUIItemBoxBoard.UpdateKey();
                break;

            case "box_1":
                {
                    Item _mToDon = new Item();
                    _mToDon._iNo = (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                    // The list count before Add equals the new item's position, so _idx matches
                    // the item's index in the list as long as items are only ever appended. The
                    // list is not saved in this case.
                    _mToDon._idx = UserItemData._myItemBoxList.Count;
                    _mToDon._newIcon = true;
                    UserItemData._myItemBoxList.Add(_mToDon);
                    if (GameSceneClass._gUIItemBoxBoard != null)
                        GameSceneClass._gUIItemBoxBoard.ResetBox();
                }
                break;
            case "box_2":
                {
                    Item _mToDon = new Item();
                    _mToDon._iNo = (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                    _mToDon._idx = UserItemData._myItemBoxList.Count;
                    _mToDon._newIcon = true;
                    UserItemData._myItemBoxList.Add(_mToDon);
                    if (GameSceneClass._gUIItemBoxBoard != null)
                        GameSceneClass._gUIItemBoxBoard.ResetBox();
                }
                break;

            case "box_4":
                {
                    Item _mToDon = new Item();
                    _mToDon._iNo = (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                    _mToDon._idx = UserItemData._myItemBoxList.Count;
                    _mToDon._newIcon = true;
                    UserItemData._myItemBoxList.Add(_mToDon);
                    if (GameSceneClass._gUIItemBoxBoard != null)
                        GameSceneClass._gUIItemBoxBoard.ResetBox();
                }
                break;
            case "box_5":
                {
                    Item _mToDon = new Item();
                    _mToDon._iNo = (int)DBLoader.GetShopData(goodsId).BasicVal[0];
                    _mToDon._idx = UserItemData._myItemBoxList.Count;
                    _mToDon._newIcon = true;
                    UserItemData._myItemBoxList.Add(_mToDon);
                    if (GameSceneClass._gUIItemBoxBoard != null)
                        GameSceneClass._gUIItemBoxBoard.ResetBox();
                }
                break;
        }
    }

    /// <summary>
    /// Purchase success handler: reads the product id and receipt, extracts platform data, verifies
    /// with the game server where possible, grants the reward, then closes related popups.
    /// </summary>
    public void OnPurchaseSuccess(PurchaseEventArgs e = null)
    {
        // Any exception below is logged and not rethrown, so the steps after the failing line,
        // including the popup closing at the end, are skipped.
        try
        {
            print("$$$$$$$ 구매 성공 $$$$$$$$, 자사 프로토콜 영수증 검증 시작...");

            Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
            Debug.Log("Receipt: " + e.purchasedProduct.receipt);

            string _goodsID = e.purchasedProduct.definition.id;
            string _rec = e.purchasedProduct.receipt;
            string _signature = string.Empty;
            string _json = string.Empty;

            bool _isparsedIAPReceipt = false;

            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    {
                        _isparsedIAPReceipt = true;
                        Debug.Log("@@0");
                        // The Android receipt is JSON whose "Payload" field is itself a JSON
                        // string holding "signature" and "json". Both values are sent to the
                        // server.
                        Dictionary<string, object> receiptDic = (Dictionary<string, object>)JsonReader.Deserialize(_rec);
                        Dictionary<string, object> payloadDic = (Dictionary<string, object>)JsonReader.Deserialize((string)receiptDic["Payload"]);
                        Debug.Log("@@1");
                        _signature = (string)payloadDic["signature"];
                        _json = (string)payloadDic["json"];
                        break;
                    }
                case RuntimePlatform.IPhonePlayer:
                    {
                        _isparsedIAPReceipt = true;
                        c_Iap iapData = null;
                        // iPhone has no separate signature, so the product id is sent in its
                        // place.
                        _signature = _goodsID;

                        // The receipt text either wraps the data in a Payload field or is used
                        // whole.
                        if (_rec.Contains("Payload"))
                        {
                            iapData = JsonReader.Deserialize<c_Iap>(_rec);
                            _json = iapData.Payload;
                        }
                        else
                        {
                            _json = _rec;
                        }

                        // Text that looks like JSON, containing both braces, is Base64-encoded
                        // from its UTF-8 bytes before sending. Text without them is sent as is.
                        if (_json.IndexOf("{") > -1 && _json.IndexOf("}") > -1)
                        {
                            byte[] jsonBytes = Encoding.UTF8.GetBytes(_json);
                            _json = System.Convert.ToBase64String(jsonBytes);
                        }
                        break;
                    }
                // On other platforms the reward is granted at once with no server check, and the
                // purchased popup is shown.
                default:
                    PurchasedProductReward(_goodsID);
                    gameObject.SetActive(false);
                    GameSceneClass._gLobbyUiRoot._purchasedPopupObj.DrawUI(this);
                    break;
            }

            // Only the Android and iPhone branches set this flag, so only they go through server
            // verification and analytics.
            if (_isparsedIAPReceipt)
            {
                Debug.Log("@@3");
                float price = 0f;
                // The price comes from the product this popup was opened with. Otherwise it comes
                // from the first INAPP shop entry whose name equals the product id, and it stays 0
                // if none matches.
                if (_shopData != null)
                {
                    Debug.Log("@@3-1");
                    price = _shopData.Price;
                }
                else
                {
                    Debug.Log("@@3-2");
                    for (int i = 0; i < DBLoader.shopDts.Count; i++)
                    {
                        if (DBLoader.shopDts[i].Type.Equals("INAPP") && DBLoader.shopDts[i].Name.Equals(_goodsID))
                        {
                            Debug.Log("@@3-3");
                            Debug.Log("@@3-3:" + DBLoader.shopDts[i].Price);
                            price = DBLoader.shopDts[i].Price;
                            break;
                        }
                    }
                }

                // The reward is granted only when the server reports success. On failure the popup
                // just hides and nothing is given. _payCount is set to 1, not incremented.
                GameSceneClass._gNetworkManager.Protocol_game_buy_product_Req(price, 1, _signature, _json, (bool bSuccess) =>
                {
                    if (bSuccess)
                    {
                        print("======== 아이템 구매 최종 성공 & 지급 완료=======");
                        PurchasedProductReward(_goodsID);
                        gameObject.SetActive(false);
                        GameSceneClass._gLobbyUiRoot._purchasedPopupObj.DrawUI(this);
                        UserData._payCount = 1;
                        PlayerPrefEx.setInt("_payCount", UserData._payCount);
                    }
                    else
                    {
                        print("아이템 구매 자사 서버 검증 실패");
                        gameObject.SetActive(false);
                    }
                });

                Debug.Log("@@4");
                // The purchase event is built with AppsFlyer purchase keys from store metadata and
                // sent after the verification request is made, whatever its outcome.
                Dictionary<string, string> eventValues = new Dictionary<string, string>();
                eventValues.Add("af_revenue", e.purchasedProduct.metadata.localizedPrice.ToString());
                eventValues.Add("af_currency", e.purchasedProduct.metadata.isoCurrencyCode);
                eventValues.Add("af_quantity", "1");
                eventValues.Add("af_content_id", e.purchasedProduct.definition.id);
                eventValues.Add("af_content_type", e.purchasedProduct.definition.storeSpecificId);
                eventValues.Add("af_receipt_id", e.purchasedProduct.receipt);
                Debug.Log("@@5");
                AppsFlyerManager.trackEventLog("af_purchase", eventValues);
                Debug.Log("@@6");
            }

            Debug.Log("@@7");
            // Each package or shop popup is closed only when it exists and is currently active.
            if (GameSceneClass._gUIShopPackagePopup != null && GameSceneClass._gUIShopPackagePopup.gameObject.activeSelf) GameSceneClass._gUIShopPackagePopup.OnClose();
            Debug.Log("@@8");
            if (GameSceneClass._gLobbyUiRoot != null && GameSceneClass._gLobbyUiRoot._shopPopupObj != null && GameSceneClass._gLobbyUiRoot._shopPopupObj.gameObject.activeSelf)
                GameSceneClass._gLobbyUiRoot._shopPopupObj.OnClose();
            Debug.Log("@@9");
            if (GameSceneClass._gUIBoxPackage != null && GameSceneClass._gUIBoxPackage.gameObject.activeSelf) GameSceneClass._gUIBoxPackage.OnClose();
            Debug.Log("@@10");

        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
            Debug.LogError(ex.StackTrace);
        }
    }

    /// <summary>
    /// Besides the base close, clears _topUISort while the map UI is showing.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();

        if (GameSceneClass._gUIMap != null && GameSceneClass._gUIMap.gameObject.activeSelf)
        {
            _topUISort = false;
        }
    }
}
