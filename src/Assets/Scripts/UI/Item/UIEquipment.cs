/*
 * Drives the equipment slot panel shared by the item tab and the gem tab.
 * UserItemData._equipmentList is a working copy: ResetSlot fills it from _itemEqList on tab 0 or
 * from _gemList otherwise, and UpdateEquipment redraws every slot from it, then copies it back to
 * that tab's dictionary before saving. SetEquipment and RemoveEquipment edit the working copy and
 * then call UpdateEquipment, which is what writes their changes back. _dragSlotIdx holds the slot
 * being dragged, with -1 for none.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipment : MonoBehaviour
{
  
    public GameObject[] _gemBgList;
    public GameObject[] _itemBgList;
    public RectTransform[] _rtSlotList;
    public Image[] _itemList;
    public Image[] _glowList;
    public Text[] _txtList;
    /// <summary>
    /// -1 means no slot is being dragged; it is set in Awake and again after each remove or reset.
    /// </summary>
    public int _dragSlotIdx;

    public GameObject[] _lockList;
    public Transform[] _starList;

    public Text[] _lockTextList;


    void Awake()
    {
        _dragSlotIdx = -1;
    }

    private void OnEnable()
    {
        ResetSlot();
    }

    public RectTransform GetSelectEqRT()
    {
        // Returns the glow of the dragged slot, or null when nothing is dragged.
        if (_dragSlotIdx != -1)
            return _glowList[_dragSlotIdx].GetComponent<RectTransform>();
        return null;
    }

    public void BgActive()
    {
        for (int i = 0; i < _gemBgList.Length; i++)
        {
            // Both arrays are walked with the gem array's length, so the item array must be at
            // least as long.
            _gemBgList[i].SetActive(GameSceneClass._gUIItemBoard._tabIdx != 0);
            _itemBgList[i].SetActive(GameSceneClass._gUIItemBoard._tabIdx == 0);
        }
    }

    /// <summary>
    /// Clears list, then adds every pair from copyList; Item is a reference type, so both
    /// dictionaries hold the same objects.
    /// </summary>
    public void CopyList(Dictionary<int, Item> list, Dictionary<int, Item> copyList)
    {
        list.Clear();

        foreach (KeyValuePair<int, Item> data in copyList)
        {
            list.Add(data.Key, data.Value);
        }
    }

    public void ResetSlot()
    {
        BgActive();

        if (GameSceneClass._gUIItemBoard._tabIdx == 0)
            CopyList(UserItemData._equipmentList, UserItemData._itemEqList);
        else
            CopyList(UserItemData._equipmentList, UserItemData._gemList);

        UpdateEquipment();
    }

    public void UpdateEquipment()
    {
        SetLockUI();

        // All stars are hidden first so a slot that changed or emptied keeps no stars from its
        // previous item.
        for (int i = 0; i < _starList.Length; i++)
        {
            for (int j = 0; j < _starList[i].childCount; j++)
            {
                _starList[i].GetChild(j).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < _itemList.Length; i++)
        {
            if (!UserItemData._equipmentList.ContainsKey(i))
            {
                _itemList[i].gameObject.SetActive(false);
                _txtList[i].text = string.Empty;
                _glowList[i].gameObject.SetActive(false);
            }
            else
            {
                Image itemImage = _itemList[i];
                Item item = UserItemData._equipmentList[i];

                itemImage.gameObject.SetActive(true);
                itemImage.sprite = MGRes.instance.GetItemSprite(item._iNo);


                _glowList[i].gameObject.SetActive(true);

                // Gem slots show the gem tier as text; equipment slots show the upgrade count and
                // light stars for the tier.
                if (item.GetEquipmentType() == eEquipment.Gem)
                {
                    GDEGemData data = DBLoader.GetGemData(item._iNo);

                    if (data == null)
                        _txtList[i].text = string.Empty;
                    else
                        _txtList[i].text = string.Format("{0}", data.Tier);

                    _glowList[i].color = Util.GetRatingTextColor(item.GetRating());
                }
                else
                {
                    // An upgrade count of 0 shows no label instead of +0.
                    if (item._upgradeCnt == 0)
                    {
                        _txtList[i].text = string.Empty;
                    }
                    else
                    {
                        _txtList[i].text = string.Format("+{0}", item._upgradeCnt);
                    }

                    GDEEquipmentData data = DBLoader.GetEquipmentData(item._iNo);
                    for (int j = 0; j < _starList[i].childCount; j++)
                    {
                        // Star j is lit while j <= Tier - 1, so a tier 3 item lights the first
                        // three children.
                        _starList[i].GetChild(j).gameObject.SetActive(data.Tier - 1 >= j);
                    }

                    _glowList[i].color = Util.GetRatingTextColor(item.GetRating(), false, DBLoader.GetEquipmentData(item._iNo).Tier);
                }

                // 보석은 후광 없음
                if (item.GetEquipmentType() == eEquipment.Gem)
                    _glowList[i].gameObject.SetActive(false);
                itemImage.SetNativeSize();
            }
        }

        // Copied back before SaveData so the tab's stored dictionary carries the changes just
        // drawn.
        if (GameSceneClass._gUIItemBoard._tabIdx == 0)
            CopyList(UserItemData._itemEqList, UserItemData._equipmentList);
        else
            CopyList(UserItemData._gemList, UserItemData._equipmentList);

        GameSceneClass._gLobbyUiRoot.refreshGate();
        GameSceneClass._gMGGame._gTeamManager.InitMyTeamItemData();
        UserItemData.SaveData();
    }

    public void SetLockUI()
    {
        List<int> waveList = DBLoader.itemEtcDts[0].EquipmentWave;

        // Hides every lock object; UpdateEquipment runs this before each redraw.
        for (int i = 0; i < _lockList.Length; i++)
        {
            _lockList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Returns what the caller should keep holding: null when the item went into a free slot, the
    /// displaced item after a swap, or the item itself when the drop is refused.
    /// </summary>
    public Item SetEquipment(Item item, int slotIdx)
    {
        if (_lockList[slotIdx].activeSelf)
        {
            return item;
        }

        Item tmpItem;

        // Gems fit any slot: an empty slot takes the gem, and a filled one swaps with it.
        if (item.GetItemData().Type == "Gem")
        {
            if (!UserItemData._equipmentList.ContainsKey(slotIdx))
            {
                UserItemData._equipmentList.Add(slotIdx, item);
                UpdateEquipment();
                return null;
            }

            tmpItem = UserItemData._equipmentList[slotIdx];
            UserItemData._equipmentList[slotIdx] = item;
            UpdateEquipment();
            return tmpItem;
        }
        else
        {
            // An accessory or helmet whose _iNo is already equipped in any slot is refused with an
            // alert, so the same piece can't be worn twice.
            foreach (KeyValuePair<int, Item> data in UserItemData._equipmentList)
            {
                if (item.GetEquipmentType() == eEquipment.Accessories && item._iNo == data.Value._iNo)
                {
                    GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_Tutorial_6"));

                    return item;
                }
                else if (item.GetEquipmentType() == eEquipment.Helmet && item._iNo == data.Value._iNo)
                {
                    GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_Tutorial_6"));

                    return item;
                }
            }

            // Slot and item types differ, so the item is redirected: accessories try the two slots
            // starting at the Accessories value, and other types use their enum value as the slot
            // key. Example: an item whose type value is 2, dropped on slot 0, lands in slot 2 if
            // that slot is free.
            if (ReplaceSlotIdxToType(slotIdx) != (int)item.GetEquipmentType())
            {
                int possibleIdx = -1;

                if (item.GetEquipmentType() == eEquipment.Accessories)
                {
                    for (int i = (int)eEquipment.Accessories; i < (int)eEquipment.Accessories + 2; i++)
                    {
                        if (!UserItemData._equipmentList.ContainsKey(i))
                        {
                            possibleIdx = i;
                            break;
                        }
                    }

                    if (possibleIdx != -1 && !_lockList[possibleIdx].activeSelf)
                    {
                        _txtList[possibleIdx].text = item._rating.ToString();
                        UserItemData._equipmentList.Add(possibleIdx, item);
                        UpdateEquipment();
                        return null;
                    }
                }
                else if (!UserItemData._equipmentList.ContainsKey((int)item.GetEquipmentType()) && !_lockList[(int)item.GetEquipmentType()].activeSelf)
                {
                    UserItemData._equipmentList.Add((int)item.GetEquipmentType(), item);
                    UpdateEquipment();
                    return null;
                }

                // No free matching slot was found, so the item goes back to the caller.
                return item;
            }

            // Matching slot: an empty one is filled; a filled one is swapped below.
            if (!UserItemData._equipmentList.ContainsKey(slotIdx) && !_lockList[slotIdx].activeSelf)
            {
                UserItemData._equipmentList.Add(slotIdx, item);
                UpdateEquipment();
                return null;
            }

            tmpItem = UserItemData._equipmentList[slotIdx];
            UserItemData._equipmentList[slotIdx] = item;
            UpdateEquipment();
            UserItemData.SaveData();
            return tmpItem;
        }
    }

    /// <summary>
    /// Takes the item out of the dragged slot; UpdateEquipment then writes the removal back to the
    /// tab's dictionary and saves.
    /// </summary>
    public void RemoveEquipment()
    {
        if (_dragSlotIdx != -1)
        {
            _itemList[_dragSlotIdx].color = Color.white;
            _itemList[_dragSlotIdx].gameObject.SetActive(false);
            _txtList[_dragSlotIdx].text = string.Empty;

            UserItemData._equipmentList.Remove(_dragSlotIdx);
            _dragSlotIdx = -1;

            UpdateEquipment();
        }
    }

    /// <summary>
    /// Cancels a drag without removing anything and restores the image tint.
    /// </summary>
    public void ResetEquipment()
    {
        if (_dragSlotIdx != -1)
        {
            _itemList[_dragSlotIdx].color = Color.white;
            _dragSlotIdx = -1;
        }
    }

    /// <summary>
    /// Maps a slot index to the equipment type value it accepts: slots 0 and 1 both take 0, slot 2
    /// takes 2, slots 3 and 4 take 3, and any other index gives -1.
    /// </summary>
    public int ReplaceSlotIdxToType(int slotIdx)
    {
        switch (slotIdx)
        {
            case 0:
                return 0;
            case 1:
                return 0;
            case 2:
                return 2;
            case 3:
                return 3;
            case 4:
                return 3;
        }

        return -1;
    }
}
