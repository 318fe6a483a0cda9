/*
 * Keeps the lobby's tower buttons, which are the children of this object that carry
 * UIShowTowerBtn, in step with the player's towers. Each method rescans the children. A button's
 * TowerData is found by parsing its GameObject name as ePrefabs and looking that up in
 * UserData._myTowerData, so an unknown name or a missing tower throws. initTowerView drops the
 * buttons of unowned towers and sizes the content; the other methods refresh or reorder the
 * buttons that are left.
 */
using System.Collections.Generic;
using UnityEngine;

// The lobby tower list: the grid holding one UIShowTowerBtn per owned tower (each named after its ePrefabs)
public class UIBtnConTowerView : MonoBehaviour
{
    public int _sortMode = 0;       // 0 : equipped first, 1 : level, 2 : star grade
    public float _cellHeight = 230f;
    public int _columnCnt = 1;

    List<UIShowTowerBtn> GetBtnList()
    {
        List<UIShowTowerBtn> btnList = new List<UIShowTowerBtn>();
        for (int i = 0; i < transform.childCount; i++)
        {
            UIShowTowerBtn btn = transform.GetChild(i).GetComponent<UIShowTowerBtn>();
            if (btn != null)
                btnList.Add(btn);
        }
        return btnList;
    }

    static TowerData GetData(UIShowTowerBtn btn)
    {
        return UserData._myTowerData[(ePrefabs)System.Enum.Parse(typeof(ePrefabs), btn.gameObject.name)];
    }

    // Drops the buttons of towers no longer owned and fits the scroll content to the rest
    public void initTowerView()
    {
        List<UIShowTowerBtn> btnList = GetBtnList();
        int cnt = 0;
        for (int i = 0; i < btnList.Count; i++)
        {
            if (GetData(btnList[i])._bOwned)
            {
                cnt++;
                continue;
            }
            // Destroy only takes effect at the end of the frame, so the button is detached first
            // to keep it out of child scans and layout made before then.
            btnList[i].transform.SetParent(null);
            Destroy(btnList[i].gameObject);
        }

        RectTransform rt = GetComponent<RectTransform>();
        // Rows are rounded up: 7 owned towers in 3 columns give (7 + 2) / 3 = 3 rows, so a height
        // of 3 * 230 = 690, and no towers give 0.
        rt.sizeDelta = new Vector2(rt.sizeDelta.x, ((cnt + _columnCnt - 1) / _columnCnt) * _cellHeight);
    }

    public void updateTowerGrid()
    {
        List<UIShowTowerBtn> btnList = GetBtnList();
        for (int i = 0; i < btnList.Count; i++)
            btnList[i].updateTowerData();
    }

    public void sortTowerListByEquip()
    {
        List<UIShowTowerBtn> btnList = GetBtnList();
        btnList.Sort(delegate (UIShowTowerBtn item1, UIShowTowerBtn item2)
        {
            TowerData data1 = GetData(item1);
            TowerData data2 = GetData(item2);
            int ret = 0;
            switch (_sortMode)
            {
                case 0:
                    // Equipped towers come first, ordered by deck slot; unequipped ones (slot 0 or
                    // less) map to int.MaxValue and go last.
                    ret = (data1._myDeckNum > 0 ? data1._myDeckNum : int.MaxValue).CompareTo(data2._myDeckNum > 0 ? data2._myDeckNum : int.MaxValue);
                    break;
                case 1:
                    ret = data2._myLv.CompareTo(data1._myLv);
                    break;
                case 2:
                    ret = data2._starGrade.CompareTo(data1._starGrade);
                    break;
            }
            // Ties, and any other _sortMode, fall back to ordinal name order, which gives a fixed
            // order that List.Sort alone, being unstable, would not.
            return ret != 0 ? ret : string.CompareOrdinal(item1.gameObject.name, item2.gameObject.name);
        });

        for (int i = 0; i < btnList.Count; i++)
            btnList[i].transform.SetSiblingIndex(i);
    }

    // Equip / remove buttons after a deck slot changed
    public void refreshDeckCheckUi()
    {
        List<UIShowTowerBtn> btnList = GetBtnList();
        for (int i = 0; i < btnList.Count; i++)
        {
            bool equiped = GetData(btnList[i])._myDeckNum > 0;
            btnList[i].equipBtnObj.SetActive(!equiped);
            btnList[i].removeBtnObj.SetActive(equiped);
        }
    }
}
