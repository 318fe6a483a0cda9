/*
 * Renders one shop entry from a GDEShopData row and handles buying it. DrawCell stores the row and
 * fills title, price, sale and description by Type and TapKind, with name substrings choosing
 * icons and texts, then calls CheckPurchased. Rewarded-ad entries (Type "ADVS") are capped at ten
 * views per Index by a PlayerPrefEx counter: OnClickBuyBtn shows an ad while the count is below
 * ten, and AdReward grants the reward and increments the count. Every other type opens the lobby
 * shop popup with this cell.
 */
using UnityEngine;
using UnityEngine.UI;

using GameDataEditor;

public class UIShopBaseCell : MonoBehaviour
{
    public Image _imgIcon;
    public Text _TitleText, _btnPriceText, _txtDesc, _txtAdCnt, _txtSale;
    public Button _btnBuy;
    public GameObject _btnIcon, _goPurchased;
    public GameObject _imgBldg, _imgWork, _imgSale;

    public GDEShopData _shopData;
    public GameObject[] _imgKeyList;

    /// <summary>
    /// Sets icon and description for battle rows that are neither work_ nor bldg_. speed_ uses one
    /// icon for ad rows and another for paid rows; mana_ uses the auto-mana icon moved down 10
    /// units with its first child shown. The description is a fixed localized text when BasicVal[0]
    /// is -1, and otherwise BasicVal[0] formatted as a time.
    /// </summary>
    void TextSetting(GDEShopData shopData)
    {
        if (shopData.Name.Contains("speed_"))
        {
            if (shopData.Type == "ADVS")
            {
                _imgIcon.sprite = Global._sprDic["Icon_ShopSpeed2"];
            }
            else
            {
                _imgIcon.sprite = Global._sprDic["Icon_ShopSpeed3"];
            }
        }
        else if (shopData.Name.Contains("mana_"))
        {
            _imgIcon.sprite = Global._sprDic["Icon_ShopAutoMana"];
            _imgIcon.transform.localPosition = new Vector2(_imgIcon.transform.localPosition.x, _imgIcon.transform.localPosition.y - 10);
            _imgIcon.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (!shopData.Name.Contains("bldg_") && shopData.BasicVal[0] == -1)
        {
            _txtDesc.text = Global.getText("UI_Shop_Cell_Text02");
        }
        else if (!shopData.Name.Contains("bldg_"))
        {
            _txtDesc.text = Util.GetReplaceTime((int)shopData.BasicVal[0]);
        }

    }

    public void DrawCell(GDEShopData shopData)
    {
        // The row must be stored first, because CheckPurchased, OnClickBuyBtn and AdReward all
        // read _shopData.
        _shopData = shopData;    
        _btnBuy.onClick.AddListener(() => { OnClickBuyBtn(); });
        print("상품테이블 아이디  : " + string.Format("UI_ShopItemName_{0}", shopData.Name));
        _TitleText.text = Global.getText(string.Format("UI_ShopItemName_{0}", shopData.Name));
        print("상품명 : " + _TitleText.text);

        // A SalePrice of 0 hides the sale label and badge. Any other value shows the badge and
        // moves the price label 10 units down. The sale text is written in both cases.
        if(_shopData.SalePrice == 0)
        {
            _txtSale.gameObject.SetActive(false);
            _imgSale.SetActive(false);
        }
        else
        {
            _imgSale.SetActive(true);
            _btnPriceText.transform.localPosition = new Vector2(_btnPriceText.transform.localPosition.x, _btnPriceText.transform.localPosition.y - 10);
        }

        _txtSale.text = $"${_shopData.SalePrice}";
        // The name is a fallback description; the branches below overwrite it for matching rows.
        _txtDesc.text = shopData.Name.ToString();
        if (shopData.Type == "ADVS")
        {
            _btnIcon.SetActive(true);
            _btnPriceText.gameObject.SetActive(false);

            // Reads the count from the key "_{Index}_AdCount", the same key OnClickBuyBtn checks
            // and AdReward increments, and shows it against the limit of ten.
            int cnt = PlayerPrefEx.getInt(string.Format("_{0}_AdCount", _shopData.Index));
            _txtAdCnt.text = $"({cnt}/10)";
        }
        else if (shopData.Type == "INAPP")
        {
            _btnPriceText.text = $"${shopData.Price}";
            _txtAdCnt.gameObject.SetActive(false);
        }

        // The description moves 7 units down from its current position, so the offset adds up if
        // DrawCell runs again on the same cell.
        _txtDesc.transform.localPosition = new Vector2(_txtDesc.transform.localPosition.x, _txtDesc.transform.localPosition.y - 7);
        // Battle rows are matched on work_, then bldg_, then fall through to TextSetting. res_ and
        // gold_ are checked only for rows outside the battle tab.
        if (shopData.TapKind == "BATTLE")
        {           
            if (shopData.Name.Contains("work_"))
            {
                _TitleText.text = Global.getText($"{shopData.Name}_title");
                _txtDesc.text = string.Format(Global.getText($"{shopData.Name}_desc"), Util.GetReplaceTime((int)_shopData.BasicVal[0]));
                _imgIcon.gameObject.SetActive(false);
                _imgWork.SetActive(true);
            }
            else if (shopData.Name.Contains("bldg_"))
            {
                _imgIcon.sprite = Global._sprDic["Icon2_Build"];
                _imgIcon.gameObject.SetActive(false);
                _imgBldg.SetActive(true);
                _txtDesc.text = Global.getText($"{shopData.Name}_desc");
                _TitleText.text = Global.getText($"{shopData.Name}_title");
            }
            else
                TextSetting(shopData);

        }
        //캐쉬에 wood 작성
        else if (shopData.Name.Contains("res_"))
        {
            _imgIcon.sprite = Global._sprDic["Icon_ShopWoodJewel"];
            _imgIcon.SetNativeSize();
            _txtDesc.text = string.Format(Global.getText("UI_Shop_Cell_Text01"), _shopData.BasicVal[0]);
        }
        else if (shopData.Name.Contains("gold_"))
        {
            _imgIcon.sprite = Global._sprDic["Item_Coin"];
            _txtDesc.text = _shopData.BasicVal[0].ToString();
        }

        // KEY rows override the title and description set above. key_3 shows the second key image
        // and every other name shows the first.
        if(shopData.TapKind == "KEY")
        {
            _TitleText.text = Global.getText("key_1_title");
            _txtDesc.text = string.Format(Global.getText("key_1_desc"), (int)_shopData.BasicVal[0]);
            _imgKeyList[0].SetActive(shopData.Name != "key_3");
            _imgKeyList[1].SetActive(shopData.Name == "key_3");
        }

        CheckPurchased();

    }

    /// <summary>
    /// Only turns the purchased overlay on. Each UserData flag equal to 1 marks rows whose name
    /// contains the matching substring, and nothing here hides the overlay again.
    /// </summary>
    public void CheckPurchased()
    {
        // 아이템이 구매된 상태일 때 버튼 오프
        if (UserData._autoManaInfinite == 1 && _shopData.Name.Contains("mana_"))
        {
            _goPurchased.SetActive(true);
            _txtAdCnt.gameObject.SetActive(false);
        }
        if (UserData._speedInfinite == 1 && _shopData.Name.Contains("speed_"))
        {
            _goPurchased.SetActive(true);
            _txtAdCnt.gameObject.SetActive(false);
        }
        if (UserData._buildInstantly == 1 && _shopData.Name.Contains("bldg_"))
        {
            _goPurchased.SetActive(true);
            _txtAdCnt.gameObject.SetActive(false);
        }
    }

    public void OnClickBuyBtn()
    {
        MGSound._instance.playEff("fx_click_02");
        // Ad rows with ten or more views do nothing on click. Below that, the row name, the amount
        // BasicVal[0] and the AdReward callback go to the ad network manager.
        if (_shopData.Type == "ADVS")
        {
            int cnt = PlayerPrefEx.getInt(string.Format("_{0}_AdCount", _shopData.Index));
            if(cnt < 10)
                AdNetworkManager.instance.ShowRewardAd(_shopData.Name, (int)_shopData.BasicVal[0], AdReward);
        }
        else
        {
            GameSceneClass._gLobbyUiRoot._shopPopupObj.DrawUI(this);
        }
    }

    /// <summary>
    /// Each substring check is independent, so a name matching several substrings grants each
    /// reward, and res_ grants BasicVal[0] as both wood and jewels. The view counter is then
    /// incremented and the label updated, whichever branches ran.
    /// </summary>
    public void AdReward()
    {
        if (_shopData.Name.Contains("res_"))
        {
            GameSceneClass._gUiCurrency.UpdateWood((int)_shopData.BasicVal[0]);
            GameSceneClass._gUiCurrency.UpdateJewel((int)_shopData.BasicVal[0]);            
        }
        if (_shopData.Name.Contains("speed_"))
        {
            UserData.UpdateSpeed2((int)_shopData.BasicVal[0]);
        }
        if (_shopData.Name.Contains("mana_"))
        {
            UserData.UpdateMana((int)_shopData.BasicVal[0]);
        }
        if(_shopData.Name.Contains("gold_"))
        {
            GameSceneClass._gUiCurrency.UpdateGold(_shopData.BasicVal[0]);
        }

        int cnt = PlayerPrefEx.getInt(string.Format("_{0}_AdCount", _shopData.Index));
        PlayerPrefEx.setInt(string.Format("_{0}_AdCount", _shopData.Index), cnt + 1);
        _txtAdCnt.text = $"({ cnt + 1}/10)";
    }
}
