/*
 * Popup that details one box product from shop data and starts its purchase. Init fills every
 * field from GDEShopData, where BasicVal[0] is the item id behind the sprite, the title and the
 * SHOP_BOX_ description key. OnClickBuy then buys the product by its name.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UIBoxPackage : UIPopup
{
    public Text _txtTitle;
    public Text _txtDesc;
    public Text _txtPrice;
    public Text _txtSale;
    public GameObject _gemList10;
    public GameObject _eqList;
    public GameObject _gemList7;
    public Image _imgBox;

    public GDEShopData _gdeData;

    public override void Awake()
    {
        base.Awake();
        // Registers itself so UIShopBoxCell reuses this instance instead of creating another.
        GameSceneClass._gUIBoxPackage = this;
    }

    public void Init(GDEShopData gdeData)
    {
        gameObject.SetActive(true);

        _gdeData = gdeData;

        _imgBox.sprite = MGRes.instance.GetItemSprite((int)gdeData.BasicVal[0]);
        _imgBox.SetNativeSize();

        _txtTitle.text = TextLoader.GetLocalizedText(eLocalTextType.ITEM, (int)gdeData.BasicVal[0]);
        // The sale text shows only when SalePrice is nonzero; both prices get a literal "$"
        // prefix.
        _txtSale.gameObject.SetActive(_gdeData.SalePrice != 0);

        if (_gdeData.SalePrice != 0)
            _txtSale.text = string.Format("${0}", _gdeData.SalePrice.ToString());

        _txtPrice.text = string.Format("${0}", _gdeData.Price.ToString());

        // IconName picks which content list shows: "Equipment" shows the equipment list, "Gem"
        // shows one of the gem lists, and anything else shows none.
        if (gdeData.IconName == "Equipment")
        {
            _gemList10.SetActive(false);
            _gemList7.SetActive(false);
            _eqList.SetActive(true);
        }
        else if (gdeData.IconName == "Gem")
        {
            // Among Gem boxes, item id 24 picks the seven-entry list and every other id picks the
            // ten-entry list.
            if ((int)_gdeData.BasicVal[0] == 24) // gembox7
            {
                _gemList7.SetActive(true);
                _gemList10.SetActive(false);
            }
            else
            {
                _gemList7.SetActive(false);
                _gemList10.SetActive(true);
            }

            _eqList.SetActive(false);
        }
        else
        {
            _gemList10.SetActive(false);
            _gemList7.SetActive(false);
            _eqList.SetActive(false);
        }

        _txtDesc.text = Global.getText(string.Format("SHOP_BOX_{0}", (int)_gdeData.BasicVal[0]));

    }

    public void OnClickBuy()
    {
        // The lobby shop popup's _shopData is set to this product before the purchase starts.
        GameSceneClass._gLobbyUiRoot._shopPopupObj._shopData = _gdeData;
        MGPurchaser.instance.BuyProduct(_gdeData.Name);
    }
}
