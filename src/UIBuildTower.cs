/*
 * Runs the tower-build popup. Five color tabs each list that color's towers in a grid of cells,
 * and picking a cell shows its stats and its gem, wood and jewel costs. Start wires the tab and
 * cell buttons and calls Init, which fills the cells for the current tab, selects the first cell
 * and refreshes the per-tab new-tower badges. OnClickTab and a finished purchase both rerun Init.
 * OnClickCell stores the chosen cell in _selectCell, and SetText, OnClickBuy and UpdateRes read it
 * from there. The buy button's sprite doubles as its enabled state: SetText picks blue or gray,
 * and OnClickBuy only proceeds on blue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class UIBuildTower : UIPopup
{
    public SkeletonGraphic _spine;

    /// <summary>
    /// Index of the active color tab, 0 to 4 in GetTowerType's order; Init filters towers by it.
    /// </summary>
    public int _tabIdx;
    public Button[] _tabList;
    public GameObject[] _tabNewIcon;
    public Transform _tabSelect;

    public Transform _towerSelect;
    /// <summary>
    /// Cells form two lines of three, 0 to 2 and 3 to 5. Positions 0 and 3 start a line, and cells
    /// 1, 2, 4 and 5 depend on the cell just before them.
    /// </summary>
    public List<UITowerCell> _cellList = new List<UITowerCell>();

    public Text _txtDamage;
    public Text _txtSpeed;
    public Text _txtRange;
    public Text _txtTarget;
    public Text _txtTargetCnt;

    public Image _imgGem;
    public Text _txtGemCnt;

    public Text _txtDesc;
    public Text _txtName;
    public Text _txtType;

    public Text _txtBtn;
    public Text _txtGrade;
    public Text _txtNeedWood;
    public Text _txtNeedJewel;
    public Button _btnBuy;

    /// <summary>
    /// Cell currently shown in the detail panel. OnClickCell sets it, and SetText, OnClickBuy and
    /// UpdateRes need it set before they run.
    /// </summary>
    public UITowerCell _selectCell;

    public GameObject _particle;

    public GameObject _goGemUI1;
    public GameObject _goGemUI2;

    public override void Awake()
    {
        // Publishes this instance globally so other UI, such as the tower tutorial, can press the
        // buy button and close the popup.
        GameSceneClass._gUIBuildTower = this;

        _btnBuy.onClick.AddListener(() => {
            OnClickBuy();
        });
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Hides any build effect left active from a previous purchase; UpdateRes turns it back on.
        _particle.SetActive(false);

        // Opening the popup clears the lobby's new-tower badge.
        GameSceneClass._gLobbyUiRoot.NewTowerIconActive(false);
    }

    void Start()
    {
        // MakeCell must come before Init. It adds new click listeners on every call, so it runs
        // only here.
        MakeCell();

        Init();
    }

    /// <summary>
    /// Shows a tab's badge when at least one of its towers can be built now, and returns whether
    /// any tab got one. A tower counts if it is unowned, its previous grade is owned when it is
    /// grade 2 or 3, the gems suffice, and wood and jewel both suffice.
    /// </summary>
    public bool NewTowerCheck()
    {
        bool isAble = false;

        for (int i = 0; i < _tabNewIcon.Length; i++)
        {
            _tabNewIcon[i].SetActive(false);
        }

        foreach (GameDataEditor.GDECharacterBasicData _character_DT in DBLoader.characterBasicDts)
        {
            if (_character_DT.Type.Contains("Tower"))
            {
                bool isPossible = false;

                TowerData towerData = UserData._myTowerData[(ePrefabs)System.Enum.Parse(typeof(ePrefabs), _character_DT.IndexName)];

                if(towerData._starGrade == 2 || towerData._starGrade == 3)
                {
                    // Builds the previous grade's name by replacing the last character: RedCannon2
                    // at grade 2 becomes RedCannon + 1 = RedCannon1.
                    string indexName = _character_DT.IndexName.Substring(0, _character_DT.IndexName.Length - 1);
                    indexName = indexName + (towerData._starGrade - 1);

                    TowerData towerData1 = UserData._myTowerData[(ePrefabs)System.Enum.Parse(typeof(ePrefabs), indexName)];

                    isPossible = towerData1._bOwned;

                    if(towerData._bOwned)
                        isPossible = false;
                }
                else
                {
                    isPossible = !towerData._bOwned;
                }

                if (isPossible)
                {
                    int type = -1;

                    // Finds the tab from the name; the first color contained in the name wins.
                    for (int i = 0; i < 5; i++)
                    {
                        if (_character_DT.IndexName.Contains(GetTowerType(i)))
                        {
                            type = i;
                            break;
                        }
                    }

                    print(_character_DT.IndexName + " " + type);

                    // Grade 1 to 3 maps to cell position 0 to 2, which GetNeedGemIdx groups the
                    // same way as cells 3 to 5.
                    int gemIdx = GetNeedGemIdx(type, towerData._starGrade - 1);

                    // cnt reaches 2 only when both the gem check and the combined wood-and-jewel
                    // check pass.
                    int cnt = 0;

                    if (GetNeedGemCnt(_character_DT.IndexName) <= UserItemData.GetMyItemCnt(gemIdx))
                        cnt++;

                    if (GetNeedStoneCnt(_character_DT.IndexName) <= UserData._myWood  &&
                        GetNeedStoneCnt(_character_DT.IndexName) <= UserData._myJewel)
                        cnt++;



                    if (cnt >= 2)
                    {
                        _tabNewIcon[type].SetActive(true);
                        isAble = true;
                    }




                }
            }
        }
        
        return isAble;
    }

    /// <summary>
    /// Rebuilds the grid for _tabIdx. Tower names are collected in database order, so the n-th
    /// matching tower goes into cell n, and cells past the end of the list are blanked with
    /// RemoveCell.
    /// </summary>
    public void Init()
    {
        gameObject.SetActive(true);

        List<string> characterList = new List<string>();

        foreach (GameDataEditor.GDECharacterBasicData _character_DT in DBLoader.characterBasicDts)
        {
            if (_character_DT.Type.Contains("Tower") && _character_DT.IndexName.Contains(GetTowerType(_tabIdx)))
            {
                characterList.Add(_character_DT.IndexName);
            }
        }

        for (int i = 0; i < _cellList.Count; i++)
        {
            if (characterList.Count - 1 < i)
                _cellList[i].RemoveCell();
            else
            {
                // _idx, the owner and the gem index are set before SetCell. SetCell reads the
                // previous cell through _csBuildTower._cellList[_idx - 1], and BuyCheck reads
                // _needGemIdx. Cells are filled in ascending order, so that previous cell is
                // already updated.
                _cellList[i]._idx = i;
                _cellList[i]._csBuildTower = this;
                _cellList[i]._needGemIdx = GetNeedGemIdx(_tabIdx, i);
                _cellList[i].SetCell(characterList[i]);
            }
        }

        // Always reselects the first cell, so a tab change or a purchase resets the selection. If
        // cell 0 was blanked, OnClickCell raises the coming-soon alert instead.
        OnClickCell(_cellList[0]);

        NewTowerCheck();
    }



    /// <summary>
    /// Maps a tab index to the color substring used in tower names. GetTypeToTabIdx is its inverse;
    /// both return empty or -1 outside 0 to 4.
    /// </summary>
    public string GetTowerType(int idx)
    {
        if (idx == 0)
            return "Red";
        else if (idx == 1)
            return "Blue";
        else if (idx == 2)
            return "Yellow";
        else if (idx == 3)
            return "Purple";
        else if (idx == 4)
            return "Green";
        else 
            return string.Empty; 
    }

    public int GetTypeToTabIdx(string type)
    {
        switch (type)
        {
            case "Red": return 0;
            case "Blue": return 1;
            case "Yellow": return 2;
            case "Purple": return 3;
            case "Green": return 4;
            default: return -1;
        }
    }

    /// <summary>
    /// Builds the item id of the gem a cell needs. It is 50000, plus the CostFirst of TowerGem1, 2
    /// or 3 chosen by position in the line, plus 1000 per tab, with tabs 3 and 4 swapped. Example:
    /// tab 3, cell 4 gives tabValue 4 and TowerGem2, so 50000 + CostFirst + 4000. Cells past 5
    /// return 0.
    /// </summary>
    public int GetNeedGemIdx(int tabIdx, int cellIdx)
    {
        int tabValue = tabIdx;

        if (tabIdx == 3)
            tabValue = 4;
        else if (tabIdx == 4)
            tabValue = 3;


        if (cellIdx == 0 || cellIdx == 3)
            return 50000 + DBLoader.GetUpgradeData("TowerGem1").CostFirst + (tabValue * 1000);
        else if (cellIdx == 1 || cellIdx == 4)
            return 50000 + DBLoader.GetUpgradeData("TowerGem2").CostFirst + (tabValue * 1000);
        else if (cellIdx == 2 || cellIdx == 5)
            return 50000 + DBLoader.GetUpgradeData("TowerGem3").CostFirst + (tabValue * 1000);
        else
            return 0;
    }

    /// <summary>
    /// Wood and jewel both use this one CostFirst value, so a tower needs the same amount of each.
    /// </summary>
    public int GetNeedStoneCnt(string indexName)
    {
        return DBLoader.GetUpgradeData(indexName).CostFirst;
    }

    /// <summary>
    /// The gem count needed is read from the upgrade row's CostIncrease field.
    /// </summary>
    public int GetNeedGemCnt(string indexName)
    {
        return DBLoader.GetUpgradeData(indexName).CostIncrease;
    }

    public void MakeCell()
    {
        for (int i = 0; i < _tabList.Length; i++)
        {
            // Copies the loop index so each listener keeps its own tab. The for variable is shared
            // across iterations and would read as _tabList.Length in every lambda.
            int tempIdx = i;

            _tabList[i].onClick.AddListener(() => {
                OnClickTab(tempIdx);
            });
        }

        for (int i = 0; i < _cellList.Count; i++)
        {
            UITowerCell tempCell = _cellList[i];

            _cellList[i]._idx = i;

            _cellList[i]._btn.onClick.AddListener(() => {

                OnClickCell(tempCell);
            });
        }
    }

    /// <summary>
    /// Shows a cell's details. Cells blanked by RemoveCell carry the index name "null" and only
    /// raise an alert.
    /// </summary>
    public void OnClickCell(UITowerCell cell)
    {
        if (cell._indexName == "null")
        {
            GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Lobby_Comming"));
            return;
        }

        MGSound._instance.playEff("fx_click_02");

        _selectCell = cell;

        _towerSelect.position = cell.transform.position;

        _spine.startingAnimation = "Attack";
        _spine.startingLoop = true;

        // 데이터 세팅
        _spine.skeletonDataAsset = cell._spine.skeletonDataAsset;
        _spine.Initialize(true);

        _spine.timeScale = 1f;

        _spine.gameObject.SetActive(false);
        _spine.gameObject.SetActive(true);

		MyCharacterData top_MYCD = new MyCharacterData();
        top_MYCD.getCharDB(cell._indexName);
        top_MYCD.initData(1, 0, 0, 0, ePrefabs.None);

        var t = DBLoader.GetCharacterBasicData(cell._indexName);
        _txtDamage.text = t.AttackDamage.ToString("##.#");
        // The interval is the character's after-attack delay plus the Attack animation length. It
        // reads the skeleton assigned above, so it must follow Initialize.
        _txtSpeed.text = (top_MYCD.getAttackAfterDelay() + _spine.Skeleton.data.FindAnimation("Attack").duration).ToString("#0.#");
        _txtRange.text = t.AttackRange.ToString();

        if(t.AttackType.Equals("Melee"))
        {
            _txtTarget.text = Global.getText("UI_Stat_Description_1");
        }
        else
        {
            _txtTarget.text = Global.getText("UI_Stat_Description_2");
        }

        _txtTargetCnt.text = t.AttackMaxCount.ToString();

        _imgGem.sprite = MGRes.instance.GetItemSprite(cell._needGemIdx);
        _imgGem.SetNativeSize();

        // Scales the gem icon down by the cell's position in its line, using the same 0/3, 1/4,
        // 2/5 grouping as GetNeedGemIdx.
        if (cell._idx == 0 || cell._idx == 3)
            _imgGem.transform.localScale = new Vector2(0.85f, 0.85f);
        if (cell._idx == 1 || cell._idx == 4)
            _imgGem.transform.localScale = new Vector2(0.7f, 0.7f);
        if (cell._idx == 2 || cell._idx == 5)
            _imgGem.transform.localScale = new Vector2(0.65f, 0.65f);

        SetText();


        // Towers with a gem cost of 0 hide the gem row.
        if (GetNeedGemCnt(_selectCell._indexName) == 0)
            _goGemUI1.SetActive(false);
        else
            _goGemUI1.SetActive(true);
    }





    /// <summary>
    /// Fills the cost and name texts for _selectCell and picks the buy button's sprite, which
    /// OnClickBuy tests later. Each cost turns red when the player holds less than needed; wood and
    /// jewel both compare against CostFirst.
    /// </summary>
    public void SetText()
    {
        _txtGemCnt.text = string.Format("{0}/{1}", UserItemData.GetMyItemCnt(_selectCell._needGemIdx), GetNeedGemCnt(_selectCell._indexName));

        if (GetNeedGemCnt(_selectCell._indexName) > UserItemData.GetMyItemCnt(_selectCell._needGemIdx))
            _txtGemCnt.color = Color.red;
        else
            _txtGemCnt.color = Color.white;



        // The held amount is shortened with GetNumberByKMBT, while the required amount is shown in
        // full.
        _txtNeedWood.text = string.Format("{0}/{1}", Util.GetNumberByKMBT(UserData._myWood), GetNeedStoneCnt(_selectCell._indexName));

        if (GetNeedStoneCnt(_selectCell._indexName) > UserData._myWood)
            _txtNeedWood.color = Color.red;
        else
            _txtNeedWood.color = Color.white;



        _txtNeedJewel.text = string.Format("{0}/{1}", Util.GetNumberByKMBT(UserData._myJewel), GetNeedStoneCnt(_selectCell._indexName));

        if (GetNeedStoneCnt(_selectCell._indexName) > UserData._myJewel)
            _txtNeedJewel.color = Color.red;
        else
            _txtNeedJewel.color = Color.white;

        // Any shortfall grays the button.
        if(_txtNeedJewel.color == Color.red || _txtGemCnt.color == Color.red || _txtNeedWood.color == Color.red)
        {
            _btnBuy.image.sprite = MGRes.instance._grayBtn;
        }
        else
        {
            _btnBuy.image.sprite = MGRes.instance._blueBtn;
        }


        // A locked cell also grays the button, even when all costs are met.
        if(_selectCell._lock.activeSelf && _btnBuy.image.sprite == MGRes.instance._blueBtn)
        {
            _btnBuy.image.sprite = MGRes.instance._grayBtn;
        }

        _txtName.text = Global.getText("UI_Tower_Name_" + _selectCell._indexName);

        _txtDesc.text = Global.getText("UI_Tower_Description_" + _selectCell._indexName);

        _txtGrade.text = DBLoader.GetGemData(_selectCell._needGemIdx).Tier + "";

        // _have is true while the tower is unowned, so this branch handles towers already built:
        // the costs are blanked, the button goes gray and its label reads complete.
        if (!_selectCell._have)
        {
            _txtNeedJewel.text = "-";
            _txtGemCnt.text = "-";
            _txtNeedWood.text = "-";

            _txtNeedJewel.color = Color.white;
            _txtNeedWood.color = Color.white;
            _txtGemCnt.color = Color.white;

            _btnBuy.image.sprite = MGRes.instance._grayBtn;

            _txtBtn.text = Global.getText("UI_TowerButton_Complete");
        }
        else
        {
            _txtBtn.text = Global.getText("UI_TowerButton_Buy");
        }
    }

    /// <summary>
    /// Carries out a purchase that OnClickBuy has already checked. It removes the gems, subtracts
    /// wood and jewel through the currency UI and builds the tower from its enum name. It then
    /// reruns Init so every cell, lock and badge shows the new ownership.
    /// </summary>
    public void UpdateRes()
    {
        UserItemData.RemoveGem(_selectCell._needGemIdx, GetNeedGemCnt(_selectCell._indexName));

        GameSceneClass._gUiCurrency.UpdateWood(-GetNeedStoneCnt(_selectCell._indexName), true);
        GameSceneClass._gUiCurrency.UpdateJewel(-GetNeedStoneCnt(_selectCell._indexName), true);

        GameSceneClass._gLobbyUiRoot.buildTower((ePrefabs)System.Enum.Parse(typeof(ePrefabs), _selectCell._indexName));

        _particle.transform.position = _selectCell.transform.position;
        // Turning the effect off first means it is freshly activated at the bought cell, even if
        // it is still active from an earlier buy.
        _particle.SetActive(false);
        _particle.SetActive(true);

        Init();

        MGSound._instance.playEff("00_gt_sfx_item_identify");
    }

    /// <summary>
    /// Buys only if the tower is unowned, the button is blue and the gems still suffice. Cells 1,
    /// 2, 4 and 5 also need the cell just before them to be owned; for example, cell 5 checks cell
    /// 4. Cells 0 and 3 skip that check.
    /// </summary>
    public void OnClickBuy()
    {
        if (_selectCell._have && _btnBuy.image.sprite == MGRes.instance._blueBtn && GetNeedGemCnt(_selectCell._indexName) <= UserItemData.GetMyItemCnt(_selectCell._needGemIdx))
        {
            if (_selectCell._idx == 1 || _selectCell._idx == 4 || _selectCell._idx == 2 || _selectCell._idx == 5)
            {
                if (!_cellList[_selectCell._idx - 1]._have)
                {
                    UpdateRes();
                }
            }
            else
                UpdateRes();
        }
    }

    /// <summary>
    /// Switches the color tab: moves the highlight, sets the header from the UI_Tower_Tree key plus
    /// the index, and refills the cells through Init.
    /// </summary>
    public void OnClickTab(int tab)
    {
        _tabSelect.position = _tabList[tab].transform.position;

        _tabIdx = tab;

        _txtType.text = Global.getText("UI_Tower_Tree" + _tabIdx);

        Init();
    }
}
