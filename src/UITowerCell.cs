/*
 * One slot in the build-tower grid. SetCell shows a tower's idle skeleton and sets its lock, gray
 * look and owned markers from the player's tower data, then BuyCheck toggles its new badge.
 * RemoveCell turns the slot into a black placeholder named "null", and UIBuildTower rejects clicks
 * on it. UIBuildTower.Init must set _idx, _csBuildTower and _needGemIdx first and fill cells in
 * order, because grade 2 and 3 cells read and change the previous cell.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class UITowerCell : MonoBehaviour
{
    public SkeletonGraphic _spine;
    public GameObject _lock;
    public GameObject _newIcon;
    public GameObject _haveLine;
    public GameObject _line;

    public int _idx;
    public string _indexName;
    public Button _btn;
    public UIBuildTower _csBuildTower;

    /// <summary>
    /// True while the tower is not yet owned; the build popup treats such cells as buyable.
    /// </summary>
    public bool _have;
    public int _needGemIdx;

    void Awake()
    {
        _btn = GetComponent<Button>();
    }

    public void SetCell(string indexName)
    {
        gameObject.SetActive(true);

        _spine.color = Color.white;

        _indexName = indexName;

        _spine.startingAnimation = "Idle";
        _spine.startingLoop = true;

        _spine.skeletonDataAsset = Global._SSdDic[_indexName];
        _spine.Initialize(true);

        _spine.timeScale = 1f;

        _spine.gameObject.SetActive(false);
        _spine.gameObject.SetActive(true);

        TowerData towerData = UserData._myTowerData[(ePrefabs)System.Enum.Parse(typeof(ePrefabs), indexName)];

        bool isHave = !towerData._bOwned;

        _have = isHave;

        // The lock starts on and the rules below may clear it; unowned towers are drawn with the
        // gray material.
        _lock.SetActive(true);

        _spine.material = null;

        if(towerData._starGrade == 1)
        {
            _lock.SetActive(false);

            if(isHave)
                _spine.material = MGRes.instance.GetGrayMaterial();
        }

        if(towerData._starGrade == 2 || towerData._starGrade == 3)
        {
            // The previous cell's _line is active when that tower is owned, so this unlocks the
            // cell once its prerequisite is built.
            if (_csBuildTower._cellList[_idx - 1]._line.activeSelf)
            {
                _lock.SetActive(!_csBuildTower._cellList[_idx - 1]._line.activeSelf);
            }
            
            if (isHave == false)
                _lock.SetActive(false);
            else
                _spine.material = MGRes.instance.GetGrayMaterial();
        }

        // Owning grade 3 also unlocks the grade 2 cell before it.
        if(towerData._starGrade == 3 && isHave == false)
        {
            _csBuildTower._cellList[_idx - 1]._lock.SetActive(false);
        }


        if(_line != null)
            _line.SetActive(!isHave);

        _haveLine.SetActive(!isHave);

        BuyCheck();
    }



    /// <summary>
    /// Shows the new badge when the tower is unowned, its previous grade is owned (for grade 2 or
    /// 3), and gems, wood and jewel all cover the costs. This matches the rule in
    /// UIBuildTower.NewTowerCheck.
    /// </summary>
    public void BuyCheck()
    {
        bool isPossible = true;

        TowerData towerData = UserData._myTowerData[(ePrefabs)System.Enum.Parse(typeof(ePrefabs), _indexName)];

        if (towerData._starGrade == 2 || towerData._starGrade == 3)
        {
            string indexName = _indexName.Substring(0, _indexName.Length - 1);
            indexName = indexName + (towerData._starGrade - 1);

            TowerData towerData1 = UserData._myTowerData[(ePrefabs)System.Enum.Parse(typeof(ePrefabs), indexName)];

            isPossible = towerData1._bOwned;
        }



        int cnt = 0;

        if (DBLoader.GetUpgradeData(_indexName).CostIncrease <= UserItemData.GetMyItemCnt(_needGemIdx))
            cnt++;

        if (DBLoader.GetUpgradeData(_indexName).CostFirst <= UserData._myWood &&
            DBLoader.GetUpgradeData(_indexName).CostFirst <= UserData._myJewel)
            cnt++;

        if (cnt >= 2 && _have && isPossible != false)
            _newIcon.SetActive(true);
        else
            _newIcon.SetActive(false);
    }

    public void RemoveCell()
    {
        // OnClickCell tests for this name to block selection.
        _indexName = "null";

        _spine.color = Color.black;

        _spine.startingAnimation = "Idle";
        _spine.startingLoop = true;

        // Shows a fixed skeleton tinted black as a silhouette; SetCell restores white.
        _spine.skeletonDataAsset = Global._SSdDic["RedCannon1"];
        _spine.Initialize(true);

        _spine.timeScale = 1f;

        _spine.gameObject.SetActive(false);
        _spine.gameObject.SetActive(true);

        if (_lock != null)
            _lock.SetActive(true);

        _newIcon.SetActive(false);

        _haveLine.SetActive(false);

        if (_line != null)
            _line.SetActive(false);
    }
}
