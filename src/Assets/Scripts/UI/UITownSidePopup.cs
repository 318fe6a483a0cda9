/*
 * Builds and refreshes the upgrade list of a town building's side popup. MakeCells filters the
 * loaded building rows by the building's type and the selected tab. It clones one cell per match
 * under the scroll content and wires each buy button to OnClickCell. NeedLevelCheck and then
 * CellSetting decide each cell's lock, max and label state, and later steps override earlier ones.
 * OnClickCell treats the gray buy sprite as the disabled flag, records the purchase, then rebuilds
 * cell state through CellReset and refreshes the base popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UITownSidePopup : MonoBehaviour
{
    public UITownBasePopup _basePopup;
    public GameObject _tabObj1;
    public GameObject _tabObj2;
    public GameObject _tabObj3;

    public ScrollRect _scroll;
    public GameObject _goCellClone;
    public Bldg _bldg;
    /// <summary>
    /// Cells created by the last MakeCells, in creation order. CellReset relies on this order to
    /// recompute each cell's position index.
    /// </summary>
    public List<GameObject> _cellList = new List<GameObject>();
    private int _tabNo = 1;
    /// <summary>
    /// Position of the next created cell during MakeCells, passed to NeedLevelCheck. It is reset to
    /// 0 once the loop ends.
    /// </summary>
    private int _cellCnt = 0;

    /// <summary>
    /// Must run after _bldg is set, since MakeCells reads its data. Starts on tab 1.
    /// </summary>
    public void Init( UITownBasePopup basePopup )
    {
        _basePopup      = basePopup;
        MakeCells();
    }

    /// <summary>
    /// With tab 2 selected, tab 1 is dimmed to gray (153/255) and tab 2 is white. Any other tab
    /// value does the reverse.
    /// </summary>
    public void TabColor()
    {
        if( _tabNo == 2 )
        {
            _tabObj1.GetComponent<Image>().color    = new Color(153f/255f, 153f/255f, 153f/255f, 1);
            _tabObj2.GetComponent<Image>().color    = new Color(1, 1, 1, 1);
        }
        else
        {
            _tabObj1.GetComponent<Image>().color    = new Color(1, 1, 1, 1);
            _tabObj2.GetComponent<Image>().color    = new Color(153f/255f, 153f/255f, 153f/255f, 1);
        }
    }

    void MakeCells( int tab = 1 )
    {
        _tabNo = tab;
        _tabObj1.GetComponent<Button>().onClick.RemoveAllListeners();
        _tabObj2.GetComponent<Button>().onClick.RemoveAllListeners();
        _tabObj1.GetComponent<Button>().onClick.AddListener( delegate { MakeCells(1); } );
        _tabObj2.GetComponent<Button>().onClick.AddListener( delegate { MakeCells(2); } );
        TabColor();
        // Tabs start hidden and are shown below only when this building type has at least one
        // "upgrade2" row.
        _tabObj1.SetActive(false);
        _tabObj2.SetActive(false);

        // Old cells are destroyed before the list is cleared, so switching tabs leaves no stale
        // objects under the scroll content.
        if( _cellList.Count != 0 )
        {
            for( int i = 0; i < _cellList.Count; i++ )
                Destroy( _cellList[i] );
        }
        _cellList.Clear();
        for( int i = 0; i < DBLoader.bldgDts.Count; i++ )
        {
            GameDataEditor.GDEBldgData bldgData = DBLoader.bldgDts[i];
            GameDataEditor.GDEBldgData data = null;

            // A row is kept only when it matches the building type and its Type matches the tab:
            // "upgrade" for tab 1, "upgrade2" for tab 2. Any other row leaves data null.
            if( bldgData.BldgType == _bldg.GetBldgData().BldgType && bldgData.Type == "upgrade" )
            {
                if( tab == 1 )
                    data = bldgData;
            }
            else if( bldgData.BldgType == _bldg.GetBldgData().BldgType && bldgData.Type == "upgrade2" )
            {
                if( tab == 2 )
                    data = bldgData;

                _tabObj1.SetActive(true);
                _tabObj2.SetActive(true);
            }

            if( data != null )
            {
                // This index name is always skipped, so it never becomes a cell and does not
                // advance the position counter.
                if( data.IndexName == "bldg_forge_07" )
                    continue;

                GameObject obj = Instantiate( _goCellClone );
                Transform ts = obj.transform;
                ts.SetParent( _scroll.content );
                ts.localScale = Vector3.one;
                UITownCell cellCs = ts.GetComponent<UITownCell>();

                cellCs.MakeCell( data, _bldg );
                cellCs._btnBuy.onClick.RemoveAllListeners();
                // Each buy button is bound to its own cell, so OnClickCell receives the cell that
                // was clicked.
                cellCs._btnBuy.onClick.AddListener( delegate { OnClickCell(cellCs);} );
                _cellList.Add( obj );
                obj.SetActive(true);

                // The level check runs before CellSetting, so CellSetting's max-state changes take
                // precedence over the lock state for the same cell.
                NeedLevelCheck( _cellCnt, cellCs );
                CellSetting( cellCs );
                _cellCnt++;
            }
        }

        _cellCnt = 0;
    }

    /// <summary>
    /// Recomputes text and lock state on existing cells after a purchase. It uses the list index as
    /// the same position value that MakeCells passed.
    /// </summary>
    public void CellReset()
    {
        for( int i = 0; i < _cellList.Count; i++ )
        {
            UITownCell cellCs = _cellList[i].GetComponent<UITownCell>();
            cellCs.NeedTextSetting();
            cellCs.NeedCheck();
            cellCs.DescTextSetting();
            NeedLevelCheck( i, cellCs );
            CellSetting( cellCs );
        }
    }

    /// <summary>
    /// Sets the lock display of one cell. For manatree and lab, the cell at position idx needs
    /// building level idx+1: with _upgradeCnt 1, idx 0 is open while idx 2 shows "LV3" and a gray
    /// button. Barrack "upgrade2" rows need level 2 and then a matching earlier barrack upgrade.
    /// Other buildings fall back to NeedLevel.
    /// </summary>
    private void NeedLevelCheck( int idx, UITownCell cell )
    {
        if( _bldg.GetBldgData().BldgType == "manatree" || _bldg.GetBldgData().BldgType == "lab" )
        {
            cell._needGroupObj.SetActive( _bldg._upgradeCnt >= (idx + 1) );
            cell._needLevelObj.SetActive( _bldg._upgradeCnt < (idx + 1) );

            if( _bldg._upgradeCnt < (idx + 1) )
            {
                cell._txtNeedLevel.text = string.Format( "LV{0} {1}", (idx + 1), Global.getText("UI_NeedUpgrade") ) ;
                cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
            }
        }
        else if( _bldg.GetBldgData().BldgType == "barrack" && (cell._upgradeData.Type == "upgrade2" && _bldg._upgradeCnt < 2) )
        {
            cell._needGroupObj.SetActive(false);
            cell._needLevelObj.SetActive(true);
            cell._txtNeedLevel.text = string.Format( "LV{0} {1}", 2, Global.getText("UI_NeedUpgrade") ) ;
            cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
        }
        else if ( _bldg.GetBldgData().BldgType == "barrack" && cell._upgradeData.Type == "upgrade2" )
        {
            string needIndexName = string.Empty;
            switch( cell._upgradeData.IndexName )
            {
                // This row has no prerequisite upgrade, so the method returns before the guild
                // check at the end.
                case "bldg_barrack_04":
                    return;
                        
                case "bldg_barrack_05":
                    needIndexName = "bldg_barrack_01";
                    break;

                case "bldg_barrack_06":
                    needIndexName = "bldg_barrack_02";
                    break;

                case "bldg_barrack_07":
                    needIndexName = "bldg_barrack_03";
                    break;
            }

            // Rows 05, 06 and 07 require the upgrade count of rows 01, 02 and 03 respectively to
            // be above zero.
            int needBldgCnt = UserTownData.GetUpgradeCnt( needIndexName );
            if( needBldgCnt <= 0 )
            {
                cell._needGroupObj.SetActive(false);
                cell._needLevelObj.SetActive(true);
                cell._txtNeedLevel.text = string.Format( "{0} {1}", Global.getText(needIndexName),  Global.getText("UI_Need_Desc") ) ;
                cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
            }
        }
        else
        {
            NeedLevel( cell );
        }

        // These two guild rows are always shown locked with the coming text, overriding whatever
        // the branches above set.
        if( cell._upgradeData.IndexName == "bldg_guild_06" || cell._upgradeData.IndexName == "bldg_guild_07" )
        {
            cell._needGroupObj.SetActive(false);
            cell._needLevelObj.SetActive(true);
            cell._txtNeedLevel.text = Global.getText( "UI_Lobby_Comming" ) ;
            cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
        }
    }
    
    /// <summary>
    /// Sets count text and max state after NeedLevelCheck. Workerhut cells show their own count
    /// over the building's count. Other buildings show count over the row's UpgradeCnt, or "+count"
    /// when UpgradeCnt is -1.
    /// </summary>
    void CellSetting( UITownCell cell )
    {
        if( _bldg.GetBldgData().BldgType == "workerhut" )
        {
            cell._txtUpCnt.text = string.Format( "{0}/{1}", cell._upgradeCnt, _bldg._upgradeCnt );
            // A building count of 0 is excluded, so a fresh workerhut at 0/0 is not shown as
            // maxed. With a building count of 3, a cell at 3 is maxed.
            if( _bldg._upgradeCnt != 0 && cell._upgradeCnt >= _bldg._upgradeCnt )
            {
                cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
                cell._needGroupObj.SetActive( false );
                cell._maxLaoutObj.SetActive( true );
            }
        }
        else
        {
            if( cell._upgradeData.UpgradeCnt == -1 )
            {
                cell._txtUpCnt.text = string.Format( "+{0}", cell._upgradeCnt );
                if( _bldg.GetBldgData().IndexName == "bldg_guild" )
                {
                    cell._txtUpCnt.text = string.Empty;
                    // A guild row with a nonzero count is shown as already hired: gray button,
                    // hero-specific name text and no requirement group.
                    if( cell._upgradeCnt != 0 )
                    {
                        cell._txtPercentVal.gameObject.SetActive(true);
                        cell._txtPercentVal.text = string.Empty;
                        cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
                        cell._txtDesc.text = Global.getText("UI_Unit_Get");

                        string heroType = string.Empty;
                        if( cell._upgradeData.IndexName == "bldg_guild_01")
                            heroType = Global.getText("UI_Hero_Name_Hunter");

                        if( cell._upgradeData.IndexName == "bldg_guild_02")
                            heroType = Global.getText("UI_Hero_Name_Warrior");

                        if( cell._upgradeData.IndexName == "bldg_guild_03")
                            heroType = Global.getText("UI_Hero_Name_Archer");

                        if( cell._upgradeData.IndexName == "bldg_guild_04")
                            heroType = Global.getText("UI_Hero_Name_FrostMage");

                        if( cell._upgradeData.IndexName == "bldg_guild_05")
                            heroType = Global.getText("UI_Hero_Name_Monk");

                        if( cell._upgradeData.IndexName == "bldg_guild_06")
                            heroType = Global.getText("UI_Hero_Name_FireMage");

                        if( cell._upgradeData.IndexName == "bldg_guild_07")
                            heroType = Global.getText("UI_Hero_Name_Priest");

                         cell._txtDesc.text  = Global.getText("UI_Unit_Get02_Desc");   // 고용시 소환
                        cell._txtName.text  = string.Format( Global.getText("UI_Unit_Get02"), heroType);
                        cell._needGroupObj.SetActive( false );
                    }
                }
            }
            else
            {
                if( cell._upgradeCnt >= cell._upgradeData.UpgradeCnt )
                {
                    cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
                    cell._needGroupObj.SetActive( false );
                    cell._maxLaoutObj.SetActive( true );
                }

                cell._txtUpCnt.text = string.Format( "{0}/{1}", cell._upgradeCnt, cell._upgradeData.UpgradeCnt );
            }
        }

        // These three barrack rows, once at their limit, show the unit-get notice instead of the
        // max layout and hide the lock image.
        if( cell._upgradeData.IndexName == "bldg_barrack_01" || cell._upgradeData.IndexName == "bldg_barrack_02" || cell._upgradeData.IndexName == "bldg_barrack_03" )
        {
            if( cell._upgradeCnt >= cell._upgradeData.UpgradeCnt )
            {
                cell._needGroupObj.SetActive( false );
                cell._needLevelObj.SetActive(true);
                cell._maxLaoutObj.SetActive( false );
                cell._txtNeedLevel.text = Global.getText( "UI_Unit_Get" );
                cell._imgLock.gameObject.SetActive(false);
                cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
            }
        }
    }

    /// <summary>
    /// Every cell of a building that has not been upgraded at all is locked with the need-building
    /// text.
    /// </summary>
    private void NeedLevel( UITownCell cell )
    {
        if( _bldg._upgradeCnt == 0 )
        {
            cell._btnBuy.GetComponent<Image>().sprite = cell._btnGray;
            cell._txtNeedLevel.text = Global.getText("UI_Need_Bldg");
            cell._needGroupObj.SetActive(false);
            cell._needLevelObj.SetActive(true);
        }
        else
        {
            cell._needLevelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Usability is read from the button sprite set by NeedLevelCheck and CellSetting, so those
    /// must have run for this cell first.
    /// </summary>
    public virtual void OnClickCell( UITownCell cell )
    {
        if( cell._btnBuy.GetComponent<Image>().sprite == cell._btnGray )
            return;

        // Barrack row 02 additionally needs gate level 3. Below that a notice is shown and nothing
        // is bought.
        if( cell._upgradeData.IndexName == "bldg_barrack_02" && UserData._GateLevel < 3)
        {
            GameSceneClass._gTownUiRoot.ShowNoti();
            print( "거점 3레벨 필요 합니다.@@@@@@@@@@@@@@@@@@@@@@");
            return;
        }
        
        cell.Buy();

        // 버튼별 예외처리
        if( _bldg.GetBldgData().BldgType == "forge" )
            UserTownData.SetHeroAttackMaxCnt( cell._upgradeData.IndexName, cell._upgradeCnt + 1 );
        else if( _bldg.GetBldgData().IndexName == "bldg_guild" )
        {
            // Guild rows 01 to 05 each map to one hero prefab. Rows 06 and 07 hire no hero here.
            if( cell._upgradeData.IndexName == "bldg_guild_01")
            {
                EmployHeros( ePrefabs.Hunter );
            }
            else if( cell._upgradeData.IndexName == "bldg_guild_02")
            {
                EmployHeros( ePrefabs.Warrior );
            }
            else if( cell._upgradeData.IndexName == "bldg_guild_03")
            {
                EmployHeros( ePrefabs.Archer );
            }
            else if( cell._upgradeData.IndexName == "bldg_guild_04")
            {
                EmployHeros( ePrefabs.FrostMage );
            }
            else if( cell._upgradeData.IndexName == "bldg_guild_05")
            {
                EmployHeros( ePrefabs.Monk );
            }

            // Guild counts grow by the row's UpgradeVal cast to int, unlike the +1 used for other
            // buildings.
            UserTownData.SetUpgradeCnt( cell._upgradeData.IndexName, cell._upgradeCnt + (int)cell._upgradeData.UpgradeVal );
        }
        else
        {
            UserTownData.SetUpgradeCnt( cell._upgradeData.IndexName, cell._upgradeCnt + 1 );
        }

        if( cell._upgradeData.IndexName.Contains( "bldg_workerhut" ) )
        {
            MGSound._instance.playEff("hire_worker",1f,false);

            GameSceneClass._gTownSubUi.UpdateWorkerUI();
            GameSceneClass._gTownSubUi.SoundVolum(true);
        }


        CellReset();
        _basePopup.NeedTextSetting();
        _basePopup.TextSetting();
        _basePopup.CheckTextColor();

        //건설소 유닛 생성
        if( _bldg.GetBldgData().BldgType == "workerhut" )
        {
            // Workerhut purchases also spawn a worker object for this row, passed the cell's count
            // minus one.
            GameSceneClass._gTownUiRoot.MakeWorkerObj( cell._upgradeData.IndexName, cell._upgradeCnt-1  );
        }
        MGSound.instance.playEff("effect_etc_coin",1f,false);

        print( "구매 가능" );
    }

    /// <summary>
    /// Adds the hero to the owned dictionary if it is missing, marks it owned, saves the dictionary
    /// to prefs and refreshes the lobby hero views.
    /// </summary>
    private void EmployHeros( ePrefabs _eHero )
    {
        HeroData tmpHeroData = new HeroData( _eHero );
        if( !UserData._myHeroData.ContainsKey( tmpHeroData._myKind ) )
            UserData._myHeroData.Add( tmpHeroData._myKind, tmpHeroData);

        UserData._myHeroData[_eHero]._bOwned = true;
        PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", UserData._myHeroData );
        GameSceneClass._gLobbyUiRoot.InitHerosUiData();
        GameSceneClass._gLobbyUiRoot.heroConViewObj.initHeroView();
        Debug.LogWarning(string.Format("------- {0} 고용 완료", _eHero.ToString()));
    }
}
