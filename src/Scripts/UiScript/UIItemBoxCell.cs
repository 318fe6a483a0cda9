/*
 * Shows one item box on the box board and handles opening and discarding it. Init binds an Item,
 * or hides the cell for null. UpdateTextColor, which the board also calls, refreshes the open
 * button sprite, the box animation and the effect from the key count and the item's _open flag.
 * Opening checks keys and free space, spends keys, removes the box from
 * UserItemData._myItemBoxList, has the board rebuild, shows the reward popup and destroys this
 * cell. Removing goes through a confirmation popup except for one item number.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UIItemBoxCell : MonoBehaviour
{
    public Sprite[] _bgSprList;
    public UIItemBoxBoard _uiBoxBoard;
    public Item _item;
    public Text _txtTitle;
    public Text _txtBtn;
    public Button _btnOpen;
    public Button _btnRemove;
    public Image _imgBox;
    public Image _imgBg;
    public Image _imgOpenBtn;
    public GameObject _gameObject;
    public GameObject _effect;
    public GameObject _newIcon;

    private void Awake()
    {
        _gameObject = gameObject;
        _item = null;
        _btnOpen.onClick.AddListener(delegate { OnClickBtn(); });
        _btnRemove.onClick.AddListener(delegate { OnClickRemove(); });
        _txtTitle.color = Color.white;
        _txtBtn.text = Global.getText("UI_Item_16");
    }

    public void UpdateTextColor()
    {
        if (_item == null)
            return;

        _imgBox.GetComponent<DG.Tweening.DOTweenAnimation>().DOPause();
        // The box animation plays only while _open is 1; otherwise it stays paused.
        if (_item._open == 1)
            _imgBox.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlay();

        // The button is green when the held keys reach the box's NeedKeyCnt, for example 3 keys
        // for a cost of 3, and gray below it.
        if (UserItemData._keyCnt >= DBLoader.GetItemBoxData(_item._iNo).NeedKeyCnt)
        {
            _imgOpenBtn.sprite = MGRes.instance._greenBtn;
        }
        else
        {
            _imgOpenBtn.sprite = MGRes.instance._grayBtn;
        }

        _effect.SetActive(_item._open == 1);
    }
    
    public void OnClickBtn()
    {
        _newIcon.SetActive(false);
        _item._newIcon = false;
        // Only unopened boxes (_open 0) react to the click; others only lose the new marker.
        if (_item._open == 0)
        {
            GDEItemBoxData boxData = DBLoader.GetItemBoxData(_item._iNo);
            if (UserItemData._keyCnt >= boxData.NeedKeyCnt)
            {
                // Free space for each list is 20 plus 25 per storage count, minus the held
                // entries. With a storage count of 1 and 40 items, 5 slots are free, so a box
                // granting 6 items shows the alert and spends no keys.
                if (20 + 25 * UserItemData._itemStorageCnt - UserItemData._myItemList.Count < boxData.ItemCnt
                    || 20 + 25 * UserItemData._gemStorageCnt - UserItemData._myGemList.Count < boxData.GemCnt)
                {
                    GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_33"));
                    return;
                }
                UserStageData.UseKey(DBLoader.GetItemBoxData(_item._iNo).NeedKeyCnt);
                _uiBoxBoard.UpdateKey();
                UserItemData.SaveData();
                MGSound._instance.playEff("00_gt_sfx_item_box_use_key", 1f, false);
                // The item number is kept so the reward popup can be shown after the box has left
                // the list and the board has rebuilt.
                int itemId = _item._iNo;
                UserItemData._myItemBoxList.Remove(_item);
                _uiBoxBoard.ResetBox();

                GameSceneClass._gUIGetItemPopup.Init(itemId);
                
                UserItemData._newBox = 0;
                UserItemData.SaveData();
                GameSceneClass._gUIItemBoard.NewIconActive();
				GameSceneClass._gUIItemBoard._txtTab3.text = string.Format(Global.getText("UI_Item_13"),
					UserItemData._myItemBoxList.Count,
					Util.GetBoxStorageCnt());

                Destroy(gameObject);
            }
            else
            {
                GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_34"));
            }
        }
    }

    public void RemoveItem(Item item)
    {
        // Removes the cell's own _item rather than the passed item, then rebuilds the board and
        // saves.
        UserItemData._myItemBoxList.Remove(_item);
        _uiBoxBoard.ResetBox();
        UserItemData.SaveData();
		GameSceneClass._gUIItemBoard._txtTab3.text = string.Format(Global.getText("UI_Item_13"),
			UserItemData._myItemBoxList.Count,
			Util.GetBoxStorageCnt());

		Destroy(gameObject);
    }

    public void OnClickRemove()
    {
        // Item number 8 is removed at once; any other number opens the remove popup with
        // RemoveItem as its callback.
        if(_item._iNo == 8)
        {
            RemoveItem(_item);
        }
        else
        {
            GameSceneClass._gUIItemRemovePopup.Init(_item, RemoveItem);
        }
    }

    public void Init(Item item)
    {
        _item = item;
        _newIcon.SetActive(false);
        if (_item == null)
        {
            this.gameObject.SetActive(false);
            _newIcon.SetActive(false);
        }
        else
        {
            // The new marker shows only once, because the flag is cleared and saved right away.
            if (item._newIcon == true)
            {
                _newIcon.SetActive(true);
                item._newIcon = false;
                UserItemData.SaveData();
            }
            print(item._iNo + "------");
            this.gameObject.SetActive(true);
            _imgBox.sprite = MGRes.instance.GetItemSprite(item._iNo);
            // The title shows the box's key cost with a leading space, for example " 3".
            _txtTitle.text = string.Format(" {0}", DBLoader.GetItemBoxData(_item._iNo).NeedKeyCnt);
        }
        // This also runs for null, where UpdateTextColor returns early.
        UpdateTextColor();
    }
}
