/*
 * Lists the player's item boxes from UserItemData._myItemBoxList in a scroll view, with rows
 * computed for three boxes each, and handles the key and test controls. Awake registers the board
 * in GameSceneClass, reads the key cooldown, builds the rows and wires the buttons. ResetBox is
 * the rebuild path after any change to the list: it refreshes the storage tab label, destroys the
 * row objects and calls MakeItemBox again. Key changes flow through UpdateKey to UpdateCell, which
 * lets each filled box cell recolor its open button. ActMinusKey plays a short floating key
 * animation.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIItemBoxBoard : MonoBehaviour
{
    public GameObject _cell;
    public ScrollRect _scroll;
    public GameObject[] _keyLisy;
    public Text _txtKeyTime;
    public Text _txtKeyCnt;
    public InputField _input;
    public Button _btnSort;
    public Button _btnAddKey;

    bool _sort = false;
    public GameObject _btnTestKey;

    /// <summary>
    /// Holds only the cells that received an item; hidden filler cells are left out, so UpdateCell
    /// touches filled cells only.
    /// </summary>
    public List<UIItemBoxCell> _boxList = new List<UIItemBoxCell>();
    public List<GameObject> _rowCell = new List<GameObject>();
    /// <summary>
    /// This is a default that Awake replaces with KeyCoolTime from the first itemEtcDts row.
    /// </summary>
    public int KEY_RELOAD_TIME = 60;

    public void OnClickStorageAdd()
    {
        // On first use the storage popup is created from its prefab under the UI root; later
        // clicks reactivate the existing popup.
        if (GameSceneClass._gUIBoxStoragePopup == null)
        {
            GameObject item = Instantiate(Global._prefabDic[ePrefabs.UIBoxStoragePopup]);
            Transform keyTrans = item.transform;
            keyTrans.SetParent(MGScene.instance._uiRootTransform, false);
            keyTrans.localPosition = Vector3.zero;
            keyTrans.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            GameSceneClass._gUIBoxStoragePopup.gameObject.SetActive(true);
        }


    }

    public void OnClickTestBox()
    {
        if(_input.text.Length == 0)
        {
            return;
        }

        int input = System.Convert.ToInt32(_input.text);

        // Only values from 11 through 20 pass; anything else returns without changing the list.
        if (input < 11 || input > 20)
        {
            return;
        }

        GameSceneClass._gUiRoot.ShowSimpleAlert(TextLoader.GetLocalizedText(eLocalTextType.ITEM, input));
        Item item = new Item();
        item._iNo = input;
        // The new box's index is the list count before adding, so with 4 boxes it gets _idx 4.
        item._idx = UserItemData._myItemBoxList.Count;
        item._newIcon = true;
        UserItemData._myItemBoxList.Add(item); 
       
        // The rebuild makes the new box appear with its new marker.
        ResetBox();
    }

    public void UpdateCell()
    {
        for (int i = 0; i < _boxList.Count; i++)
            _boxList[i].UpdateTextColor();
    }

    public void OnClickKeyAdd()
    {
        GameSceneClass._gUIKeyPopup.Init();
    }

    void Awake()
    {
        KEY_RELOAD_TIME = DBLoader.itemEtcDts[0].KeyCoolTime;
        GameSceneClass._gUIItemBoxBoard = this;
        _txtKeyTime.text = "MAX";
        MakeItemBox();
        // The sort button's listener runs OnClickTestBox.
        _btnSort.onClick.AddListener(delegate {
            OnClickTestBox();
        });

        _btnAddKey.onClick.AddListener(delegate {
            OnClickKeyAdd();
        });
    }

    public void AddKey(int cnt)
    {
        UserStageData.AddKey(cnt);
        UpdateKey();
        UpdateCell();
    }
    
    public void OnClickAddKey()
    {
        AddKey(10);
    }

    void OnEnable()
    {
        // Unless the build type is "TEST", the test key button, the input field and the sort
        // button are hidden.
        if(!DBLoader.gameVersionDts[0].BuildType.Equals("TEST"))
        {
            _btnTestKey.SetActive(false);
            _input.gameObject.SetActive(false);
            _btnSort.gameObject.SetActive(false);
        }


        UpdateKey();
    }


    /// <summary>
    /// A value of -1 means no amount label; any other value is shown as "-n" on the clone's first
    /// child.
    /// </summary>
    public void ActMinusKey(int minusKey=-1)
    {
        GameObject key = Instantiate(_keyLisy[0]);
        Transform keyTrans = key.transform;
        keyTrans.SetParent(transform);
        keyTrans.localScale = Vector3.one;
        keyTrans.rotation = _keyLisy[0].transform.rotation;
        keyTrans.position = _keyLisy[0].transform.position;
        keyTrans.GetChild(0).gameObject.SetActive(true);
        if(minusKey != -1)
        {
            keyTrans.GetChild(0).GetComponent<Text>().text = string.Format("-{0}", minusKey);
        }
        Image keyImg = keyTrans.GetComponent<Image>();
        // Fades the clone to 10% alpha over 0.3s after a 0.2s delay while it moves 30 local units
        // down over 0.5s; when the move completes, the clone is destroyed.
        DOTween.To(() => keyImg.color , x => keyImg.color = x, new Color(1, 1, 1, 0.1f), 0.3f).SetDelay(0.2f);
        keyTrans.DOLocalMoveY(key.transform.localPosition.y - 30, 0.5f).OnComplete(delegate {
            Destroy(key.gameObject);
        });
    }

    public void UpdateKey()
    {
        UpdateCell();
    }

    public void ResetBox()
    {
        // Updates the storage tab text with the box count and the storage capacity before the
        // cells are rebuilt.
        GameSceneClass._gUIItemBoard._txtTab3.text = string.Format(Global.getText("UI_Item_13"),
            UserItemData._myItemBoxList.Count,
            Util.GetBoxStorageCnt());

        for (int i = 0; i < _rowCell.Count; i++)
        {
            Destroy(_rowCell[i]);
        }
        _boxList.Clear();
        MakeItemBox();
    }

    public void MakeItemBox()
    {
        int itemIdx = 0;
        // The row count is the box count divided by three, rounded up, so 7 boxes give 3 rows.
        for (int i = 0; i < Mathf.CeilToInt(((float)UserItemData._myItemBoxList.Count / 3.0f)); i++)
        {
            GameObject cell = Instantiate(_cell);
            cell.gameObject.SetActive(true);
            Transform rowCell = cell.transform;
            rowCell.SetParent(_scroll.content);
            rowCell.localScale = Vector3.one;
            _rowCell.Add(cell);

            for (int j = 0; j < rowCell.childCount; j++)
            {
                UIItemBoxCell uiItemCell = rowCell.GetChild(j).GetComponent<UIItemBoxCell>();
                // Once itemIdx passes the last box, the remaining cells get null and hide
                // themselves; with 7 boxes and three cells per row, the last two cells of row
                // three are hidden.
                if (UserItemData._myItemBoxList.Count - 1 < itemIdx)
                {
                    uiItemCell.Init(null);
                }
                else
                {
                    uiItemCell.Init(UserItemData._myItemBoxList[itemIdx]);
                    _boxList.Add(uiItemCell);
                }
                itemIdx++;
            }
        }
    }

    public void OnClickBoxSort()
    {
        UserItemData.SaveData();
        // With _sort false the list is ordered by ascending _iNo, and with true by descending
        // _iNo; equal numbers compare as 0.
        UserItemData._myItemBoxList.Sort((Item item1, Item item2) =>
        {
            if (_sort == true)
            {
                if (item1._iNo < item2._iNo) return 1;
                else if(item1._iNo > item2._iNo) return -1;
            }
            else
            {
                if (item1._iNo < item2._iNo) return -1;
                else if (item1._iNo > item2._iNo) return 1;
            }

            return 0;
        });

        UserItemData.SaveData();
        // Rebuilds the board so the cells follow the new order.
        ResetBox();
    }
}
