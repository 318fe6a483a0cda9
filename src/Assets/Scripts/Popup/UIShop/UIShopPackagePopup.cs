/*
 * Shared popup that shows one bundle product in detail and buys it. DrawCell, called with the
 * product by UIShopPackageCell, opens the popup and stores the product both here and on the lobby
 * shop popup. It then styles the popup by IconName, sizes the text rows and fills one row per kind
 * found among the bundle's referenced shop records. The buy button purchases _shopData by its
 * name, so DrawCell must have run first.
 */
using DG.Tweening;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIShopPackagePopup : UIPopup
{
    public Text[] _txtList;
    public GameObject[] _mainImgList;

    public GDEShopData _shopData;
    public Text _txtBtnPrice;
    public Text _txtBtnName;
    public Text _txtBtnSale;
    public Text _txtTitle;
    public GameObject _goSaleImg;
    public GameObject[] _goBoxImg;

    public RectTransform[] _icons;
    public RectTransform _rtContent;

    public VerticalLayoutGroup _vLayout;

    public Outline _outline;

    public Button _btnBuy;

    public override void Awake()
    {
        base.Awake();
        // Registers as the instance UIShopPackageCell opens, and DontDestroyOnLoad keeps it across
        // scene loads.
        GameSceneClass._gUIShopPackagePopup = this;
        DontDestroyOnLoad(this.gameObject);
        _btnBuy.onClick.AddListener(() =>{
            OnClickBuy();
        });
    }

    public void OnClickBuy()
    {
        print(_shopData.Name);
        MGPurchaser.instance.BuyProduct(_shopData.Name);
    }

    /// <summary>
    /// Hides all rows and sets each row's height to the content height divided by the entry count,
    /// minus 2, capped at 32. For example, a height of 120 with 3 entries gives 38, which is capped
    /// to 32.
    /// </summary>
    public void SettingTextSize()
    {
        for (int i = 0; i < _txtList.Length; ++i)
            _txtList[i].gameObject.SetActive(false);

        float space = _rtContent.sizeDelta.y / _shopData.BasicVal.Count - 2;
        for (int i = 0; i < _txtList.Length; ++i)
        {
            if (space > 32.0f)
            {
                space = 32;
            }

            var rt = _txtList[i].GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, space);
        }

        // Only fewer than four entries change the scale, to 1.1, together with -50 layout spacing;
        // four or more entries keep scale 1 and spacing 0.
        float iconScale = 1f;

        if (_shopData.BasicVal.Count > 5)
            iconScale = 1f;

        if (_shopData.BasicVal.Count < 4)
        {
            iconScale = 1.1f;
            _vLayout.spacing = -50;
        }
        else
        {
            _vLayout.spacing = 0;
        }

        for (int i = 0; i < _icons.Length; ++i)
        {
            _icons[i].localScale = new Vector2(iconScale, iconScale);
        }
    }

    /// <summary>
    /// The numeric IconName enables the matching entry in both image arrays and disables the rest,
    /// so _goBoxImg must be at least as long as _mainImgList. Types 0 to 3 set the outline colour,
    /// and other types keep the last one.
    /// </summary>
    void BoxIconActive()
    {
        int type = System.Convert.ToInt32(_shopData.IconName);

        for (int i = 0; i < _mainImgList.Length; ++i)
        {
            _goBoxImg[i].SetActive(type == i);
            _mainImgList[i].SetActive(type == i);
        }

        Color green = new Color(62.0f / 255.0f, 1f, 63.0f / 255.0f, 1);
        Color blue = new Color(0f, 202.0f / 255.0f, 1, 1);
        Color purple = new Color(220.0f / 255.0f, 0, 1, 1);
        Color yellow = new Color(1, 1, 63.0f / 255.0f, 1);

        if (type == 0)
            _outline.effectColor = green;

        if (type == 1)
            _outline.effectColor = blue;

        if (type == 2)
            _outline.effectColor = purple;

        if (type == 3)
            _outline.effectColor = yellow;
    }

    public void DrawCell(GDEShopData shopData)
    {
        // 공유 UI Popup의 Product를 현재 선택된 Product로 선택
        GameSceneClass._gLobbyUiRoot._shopPopupObj._shopData = shopData;

        this.gameObject.SetActive(true);
        _shopData = shopData;
        BoxIconActive();
        // Must run before the loop, since it hides every row.
        SettingTextSize();
        // Both the title and the button label show the localized product name.
        _txtTitle.text = Global.getText(_shopData.Name);
        _txtBtnName.text = Global.getText(_shopData.Name);
        _txtBtnPrice.text = string.Format("${0}", _shopData.Price);

        // The sale price text and image show only for a nonzero SalePrice.
        if(_shopData.SalePrice != 0)
        {
            _txtBtnSale.text = string.Format("${0}", _shopData.SalePrice);
            _txtBtnSale.gameObject.SetActive(true);
            _goSaleImg.SetActive(true);
        }
        else
        {
            _txtBtnSale.gameObject.SetActive(false);
            _goSaleImg.SetActive(false);
        }

        for (int i = 0; i < _shopData.BasicVal.Count; ++i)
        {
            // Same lookup as in UIShopPackageCell: each entry is the index of another shop record.
            // The record's name picks the row (first match among gold, res, energy, speed, mana,
            // key), and its BasicVal[0] is the amount shown. Repeated kinds overwrite earlier
            // ones, and unmatched names show nothing.
            int shopIdx = (int)_shopData.BasicVal[i];

            var data = DBLoader.GetShopData(shopIdx);

            if (data.Name.Contains("gold_"))
            {
                _txtList[(int)UIShopPackageCell.ePackageType.Gold].text = data.BasicVal[0].ToString();
                _txtList[(int)UIShopPackageCell.ePackageType.Gold].gameObject.SetActive(true);
            }
            else if (data.Name.Contains("res_"))
            {
                _txtList[(int)UIShopPackageCell.ePackageType.Res].text = data.BasicVal[0].ToString();
                _txtList[(int)UIShopPackageCell.ePackageType.Res].gameObject.SetActive(true);

            }
            else if (data.Name.Contains("energy_"))
            {
                _txtList[(int)UIShopPackageCell.ePackageType.Energy].text = string.Format("x{0}", (int)data.BasicVal[0]);
                _txtList[(int)UIShopPackageCell.ePackageType.Energy].gameObject.SetActive(true);
            }
            else if (data.Name.Contains("speed_"))
            {
                // Negative values show UI_Shop_Cell_Text02 instead of the Util.GetReplaceTime
                // text; mana below follows the same rule.
                if (data.BasicVal[0] < 0)
                {
                    _txtList[(int)UIShopPackageCell.ePackageType.Speed].text = Global.getText("UI_Shop_Cell_Text02");
                }
                else
                {
                    _txtList[(int)UIShopPackageCell.ePackageType.Speed].text = string.Format("{0}", Util.GetReplaceTime((int)data.BasicVal[0]));

                }
                _txtList[(int)UIShopPackageCell.ePackageType.Speed].gameObject.SetActive(true);
            }
            else if (data.Name.Contains("mana_"))
            {
                if (data.BasicVal[0] < 0)
                {
                    _txtList[(int)UIShopPackageCell.ePackageType.Mana].text = Global.getText("UI_Shop_Cell_Text02");

                }
                else
                {
                    _txtList[(int)UIShopPackageCell.ePackageType.Mana].text = string.Format("{0}", Util.GetReplaceTime((int)data.BasicVal[0]));

                }
                _txtList[(int)UIShopPackageCell.ePackageType.Mana].gameObject.SetActive(true);
            }
            else if (data.Name.Contains("key_"))
            {
                _txtList[(int)UIShopPackageCell.ePackageType.Key].text = string.Format("x{0}", (int)data.BasicVal[0]);
                _txtList[(int)UIShopPackageCell.ePackageType.Key].gameObject.SetActive(true);
            }
        }
    }
}
