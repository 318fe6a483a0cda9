/*
 * Shop row for a bundle product whose BasicVal entries are indexes of other shop records. DrawCell
 * styles the row from IconName, hides and sizes the text rows through SettingTextSize, then looks
 * up each contained record and shows its amount in the row for its kind. The buy button does not
 * buy here: it hands the product to UIShopPackagePopup.DrawCell, which opens the shared package
 * popup.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UIShopPackageCell : MonoBehaviour
{
    /// <summary>
    /// These values index _txtList (Gold is 0, Key is 5), so _txtList needs six entries in this
    /// order; UIShopPackagePopup indexes its own list the same way.
    /// </summary>
    public enum ePackageType
    {
        Gold,
        Res,
        Speed,
        Mana,
        Energy,
        Key
    }

    public GDEShopData _shopData;
    public Text[] _txtList;
    public Text _txtBtnPrice;
    public Text _txtBtnName;
    public Text _txtBtnSale;
    public Text _txtComplte;
    public GameObject _goSaleImg;
    public GameObject _goComplete;
    public GameObject[] _goBoxImg;

    public RectTransform[] _icons;
    public RectTransform _rtContent;

    public VerticalLayoutGroup _vLayout;

    public Button _btnBuy;
    public Outline _outline;

    void Awake()
    {
        _btnBuy.onClick.AddListener(() =>
        {
            OnClickBuy();
        });
    }

    /// <summary>
    /// Opens the shared package popup for this row's product.
    /// </summary>
    public void OnClickBuy()
    {
        GameSceneClass._gUIShopPackagePopup.DrawCell(_shopData);
    }

    /// <summary>
    /// Hides every text row, then gives each row a height equal to one BasicVal entry's share of
    /// the content, capped at 32.
    /// </summary>
    public void SettingTextSize()
    {
        for (int i = 0; i < _txtList.Length; ++i)
            _txtList[i].gameObject.SetActive(false);

        // The division runs before the subtraction: a content height of 200 with 5 entries gives
        // 200/5-2 = 38, which the cap lowers to 32. With zero entries and a positive height, the
        // quotient is infinite and also ends at 32.
        float space = _rtContent.sizeDelta.y / _shopData.BasicVal.Count - 2;

        for (int i = 0; i < _txtList.Length; ++i)
        {
            // Hitting the cap also sets the layout spacing to -50, and this method never sets it
            // back.
            if(space > 32.0f)
            {
                space = 32;
                _vLayout.spacing = -50;
            }

            var rt = _txtList[i].GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, space);
        }

        // More than five entries shrink the icons to 0.8, fewer than four enlarge them to 1.2, and
        // four or five keep 1.
        float iconScale = 1f;

        if (_shopData.BasicVal.Count > 5)
            iconScale = 0.8f;

        if (_shopData.BasicVal.Count < 4)
            iconScale = 1.2f;

        for (int i = 0; i < _icons.Length; ++i)
        {
            _icons[i].localScale = new Vector2(iconScale, iconScale);
        }
    }

    /// <summary>
    /// IconName holds a number that picks which box image to enable and, for 0 to 3, the outline
    /// colour; other values keep the previous colour. Box images enabled by earlier calls stay on.
    /// </summary>
    void BoxIconActive()
    {
        // A non-numeric IconName makes Convert.ToInt32 throw.
        int type = System.Convert.ToInt32(_shopData.IconName);
        _goBoxImg[type].SetActive(true);

        Color green = new Color(62.0f / 255.0f, 1f, 63.0f / 255.0f, 1);
        Color blue = new Color(0f, 202.0f / 255.0f, 1, 1);
        Color purple = new Color(220.0f / 255.0f, 0, 1, 1);
        Color yellow = new Color(1, 1, 63.0f/255.0f, 1);

        if (type == 0)
            _outline.effectColor = green;

        if (type == 1)
            _outline.effectColor = blue;

        if (type == 2)
            _outline.effectColor = purple;

        if (type == 3)
            _outline.effectColor = yellow;
    }

    public void BuyCheck()
    {

    }

    public void DrawCell(GDEShopData shopData)
    {
        // 공유 UI Popup의 Product를 현재 선택된 Product로 선택
        GameSceneClass._gLobbyUiRoot._shopPopupObj._shopData = shopData;

        _shopData = shopData;
        // Styling and sizing run before the loop because SettingTextSize hides all rows, and only
        // the kinds found below are shown again.
        BoxIconActive();
        SettingTextSize();
        _txtBtnName.text = Global.getText(_shopData.Name);
        _txtBtnPrice.text = string.Format("${0}", _shopData.Price);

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
            // Each entry is a shop index. The referenced record's name picks the row by the first
            // match in the order gold, res, energy, speed, mana, key, and its BasicVal[0] is the
            // amount. A later entry of the same kind overwrites an earlier one, and a name
            // matching none shows nothing.
            int shopIdx = (int)_shopData.BasicVal[i];
            var data = DBLoader.GetShopData(shopIdx);

            if(data.Name.Contains("gold_"))
            {
                _txtList[(int)ePackageType.Gold].text = data.BasicVal[0].ToString();
                _txtList[(int)ePackageType.Gold].gameObject.SetActive(true);
            }
            else if(data.Name.Contains("res_"))
            {
                _txtList[(int)ePackageType.Res].text = data.BasicVal[0].ToString();
                _txtList[(int)ePackageType.Res].gameObject.SetActive(true);

            }
            else if(data.Name.Contains("energy_"))
            {
                _txtList[(int)ePackageType.Energy].text = string.Format("x{0}", (int)data.BasicVal[0]);
                _txtList[(int)ePackageType.Energy].gameObject.SetActive(true);

            }
            else if (data.Name.Contains("speed_"))
            {

                // A negative value shows the UI_Shop_Cell_Text02 text instead of the
                // Util.GetReplaceTime text; mana below follows the same rule.
                if (data.BasicVal[0] < 0)
                {
                    _txtList[(int)ePackageType.Speed].text = Global.getText("UI_Shop_Cell_Text02");
                }
                else
                {
                    _txtList[(int)ePackageType.Speed].text = Util.GetReplaceTime((int)data.BasicVal[0]);
                }
                _txtList[(int)ePackageType.Speed].gameObject.SetActive(true);
            }
            else if(data.Name.Contains("mana_"))
            {
                if(data.BasicVal[0] < 0 )
                {
                    _txtList[(int)ePackageType.Mana].text = Global.getText("UI_Shop_Cell_Text02");
                }
                else
                {
                    _txtList[(int)ePackageType.Mana].text = string.Format("{0}", Util.GetReplaceTime((int)data.BasicVal[0]));
                }
                _txtList[(int)ePackageType.Mana].gameObject.SetActive(true);
            } 
            else if (data.Name.Contains("key_"))
            {
                _txtList[(int)ePackageType.Key].text = string.Format("x{0}", (int)data.BasicVal[0]);
                _txtList[(int)ePackageType.Key].gameObject.SetActive(true);
            }
        }
    }
}
