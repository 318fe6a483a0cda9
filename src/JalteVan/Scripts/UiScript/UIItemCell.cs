/*
 * Two item-slot views fill their images and labels from an Item. UIItemCell shows an inventory
 * slot. Its Awake blanks every overlay, and SetItem then either clears the slot for null or shows
 * the sprite, an upgrade or tier label, tier stars, a rating-colored glow and a one-time new
 * marker. UIItemGetCell shows an obtained item with its localized name: resources get a count, and
 * equipment gets a rating color and stars. Both read item rows from DBLoader and sprites from
 * MGRes.instance.
 */
using DG.Tweening;
using GameDataEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class UIItemCell : MonoBehaviour
{
    public Text _txtUpgrade;
    public Item _item;
    public int _slotIdx;
    public Image _imgEtc; //미확인.
    public Image _imgSlot;
    public Image _imgItem;
    public Image _imgGlow; //장비 아이템 색상
    public GameObject _newIcon;
    public Transform _starList;

    /// <summary>
    /// Starts every overlay hidden and the label blank, so a cell that never gets SetItem shows an
    /// empty slot.
    /// </summary>
    private void Awake()
    {
        _item = null;
        _imgSlot = GetComponent<Image>();
        _newIcon.SetActive(false);
        _imgEtc.gameObject.SetActive(false);
        _imgGlow.gameObject.SetActive(false);
        _txtUpgrade.text = string.Empty;

        for (int i = 0; i < _starList.childCount; i++)
        {
            _starList.GetChild(i).gameObject.SetActive(false);
        }
    }

    // 아이템셋팅
    public void SetItem(Item item)
    {
        _item = item;
        
        // The item image is shown only when an item is given; the null branch below clears the
        // rest.
        _imgItem.gameObject.SetActive(!(_item == null)); //획득한 아이템이 없대~
        // Stars are switched off first, so a cell reused for a gem or for null keeps none from its
        // previous item.
        for (int i = 0; i < _starList.childCount; i++)
        {
            _starList.GetChild(i).gameObject.SetActive(false);
        }
        if (_item != null)
        {
            // Writes this cell's slot index back into the item, so the item records which slot
            // shows it.
            _item._slotIdx = _slotIdx;

            if (_item.GetEquipmentType() == eEquipment.Gem)
            {
                GDEGemData gemData = DBLoader.GetGemData(item._iNo);
                if (gemData == null)
                {
                    _txtUpgrade.text = string.Empty;
                }
                else
                {
                    // Gems show their tier number instead of an upgrade count.
                    _txtUpgrade.text = string.Format("{0}", gemData.Tier);
                }

            }
            else
            {
                _txtUpgrade.text = string.Format("+{0}", _item._upgradeCnt);
                // An upgrade count of zero leaves the label empty rather than showing "+0".
                if (_item._upgradeCnt == 0)
                {
                    _txtUpgrade.text = string.Empty;
                }

                GDEEquipmentData equipmentData = DBLoader.GetEquipmentData(item._iNo);
                for (int z = 0; z < _starList.childCount; z++)
                {
                    // Child z stays on while z <= Tier - 1, so the first Tier stars light up; for
                    // Tier 3, children 0, 1 and 2 are on and the rest are off.
                    _starList.GetChild(z).gameObject.SetActive(equipmentData.Tier - 1 < z ? false : true);
                }

            }

            _imgItem.sprite = MGRes.instance.GetItemSprite(_item._iNo);
            _imgItem.SetNativeSize(); //원본 크기로.
            _newIcon.SetActive(_item._newIcon);
            // The item's new flag is cleared after it is shown, so a later SetItem with the same
            // item hides the marker.
            _item._newIcon = false;
            _imgGlow.gameObject.SetActive(true);
            // A Normal rating hides the glow; any other rating tints it from the rating and the
            // equipment tier.
            if (_item.GetRating() == eRating.Normal)
            {
                _imgGlow.gameObject.SetActive(false);
            }
            else
            {
                _imgGlow.color = Util.GetRatingTextColor(_item.GetRating(), false, DBLoader.GetEquipmentData(_item._iNo).Tier);
            }

            _imgEtc.gameObject.SetActive(_item._unknown);

            // Unknown items show the _imgEtc overlay and a black silhouette; known items are drawn
            // untinted white.
            if (_item._unknown)
                _imgItem.color = Color.black;
            else
                _imgItem.color = Color.white;

            // Gems end with the glow hidden, even when the rating step above turned it on.
            if (_item.GetEquipmentType() == eEquipment.Gem)
            {
                _imgGlow.gameObject.SetActive(false);
            }
        }
        else
        {
            //UIItemBoard에 무기,갑옷이나 장갑 아이템 착용시 UIArchive에서 플레이어 착용한 아이템 없을시 null 들어온다.
            _txtUpgrade.text = string.Empty;
            _imgItem.sprite = null;
            _newIcon.SetActive(false);
            _imgGlow.gameObject.SetActive(false);
            _imgEtc.gameObject.SetActive(false);

            _imgItem.material = null;
        }
    }

    public void SetSlotVisible(bool visible)
    {
        GetComponent<Image>().enabled = visible;
    }
}

public class UIItemGetCell : MonoBehaviour
{
    public Image _imgThum;
    public Text _txtCnt;
    public Text _txtName;
    public Transform _starList;

    private void Awake()
    {
        // The star container is looked up by the child name "Star" and replaces any value set in
        // the inspector.
        _starList = transform.Find("Star");
    }

    public void SetItem(Item item)
    {
        for (int i = 0; i < _starList.childCount; i++)
        {
            _starList.GetChild(i).gameObject.SetActive(false);
        }
        _txtCnt.gameObject.SetActive(false);
        _imgThum.sprite = MGRes.instance.GetItemSprite(item._iNo);
        _imgThum.SetNativeSize();
        // The default thumbnail scale is 1.5; the resource branch sets it back to 1.
        _imgThum.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

        _txtName.text = TextLoader.GetLocalizedText(eLocalTextType.ITEM, item._iNo);
        if (item.GetEquipmentType() == eEquipment.Res)
        {
            _txtCnt.gameObject.SetActive(true);
            // For resources, _upgradeCnt is shown as the count, so 5 becomes "x5".
            _txtCnt.text = string.Format("x{0}", item._upgradeCnt);
            _txtName.color = Color.white;
            _imgThum.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if(item.GetEquipmentType() == eEquipment.Gem)
        {
            _txtName.color = Color.white;
        }
        else
        {
            // Items that are neither resources nor gems get a rating color for the name and the
            // same first-Tier-stars rule as UIItemCell.
            _txtName.color = Util.GetRatingTextColor(item.GetRating(), false, DBLoader.GetEquipmentData(item._iNo).Tier);
            GDEEquipmentData equipmentData = DBLoader.GetEquipmentData(item._iNo);
            for (int i = 0; i < _starList.childCount; i++)
            {
                _starList.GetChild(i).gameObject.SetActive(i > equipmentData.Tier - 1? false : true);
            }
        }
    }
}
