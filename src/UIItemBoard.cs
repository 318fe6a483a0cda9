/*
 * Runs the inventory screen: it shows the player's bag and storage grids for either the item list
 * or the gem list, and a third box tab. It lets the player drag cells between the grids, onto
 * equipment slots and back off them. Awake builds fixed cell rows once, and each tab or
 * storage-page change clears every cell and refills it from UserItemData through MakeCellList. A
 * drag starts in OnPointerDown, which creates a floating copy that Update moves with the mouse. It
 * ends in OnPointerUp, which either treats it as a click and opens the info popup, or moves, swaps
 * or merges items. Matching gems can also be merged all at once after a rewarded ad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// UI아이템 보드 클래스입니다.
/// </summary>
public class UIItemBoard : UIBoard ,IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public UIStorageSlotAdd _uiStorageSlotAdd;
    public UIEquipment _uiEquipment;

    /// <summary>
    /// Index 0 is treated as the bag area when an equipped item is dropped, and any other index as
    /// the storage area.
    /// </summary>
    public RectTransform[] _contentArea;        // 마우스로 가져갔을 때 닿은 Rect 셋.

    public Toggle[] _storageTab;
    public Toggle[] _tab;
    /// <summary>
    /// Filled in Awake from the storage toggles' own RectTransforms, so StorageTabCheck can
    /// hit-test the mouse against each tab while dragging.
    /// </summary>
    public RectTransform[] _storageTabArea;


    [NonSerialized]
    public Transform _selectCopyCell;   // 복사본
    [NonSerialized]
    public Transform _selectCell;   // 잡은놈
    [NonSerialized]
    public Item _selectItem = null;

    public GameObject _cell;

    public List<UIItemCell> _invenCellList = new List<UIItemCell>();
    public List<UIItemCell> _storageCellList = new List<UIItemCell>();

    public GameObject _storagePopup;
    public GameObject _invenContent;
    public GameObject _boxContent;

    public GameObject _removePopup;

    public Transform _storageContent;

    public Text[] _txtBagTab;

    public int _tabIdx = 0;
    /// <summary>
    /// Set from _storageTabIdx at pointer down, so drop handling can tell whether the source cell
    /// is still the one on screen after hovering switched storage pages.
    /// </summary>
    public int _selectTabIdx = 0;       // 선택했을 때의 tabIdx (0은 아이템, 1은 젬)
    public int _storageTabIdx = 0;

    /// <summary>
    /// Latches true once the pointer leaves the source rectangle, so the copy keeps following even
    /// if the pointer comes back over the source.
    /// </summary>
    public bool _beginDrag = false;

    public Text _txtTitle;
    public Text _txtTab3;
    public Text _storageTitle;

    Color CELL_COLOR = new Color(1, 1, 1, 0.68f);
    Color LIGHT_COLOR = new Color(0, 1, 0.2f, 1);
    Color LIGHT_RED = new Color(1, 0.2f, 0.2f, 1);

    /// <summary>
    /// Slot numbering follows these counts: 0 to 19 are bag slots, and each storage page p covers
    /// 20 + p*25 up to 44 + p*25.
    /// </summary>
    private const int INVEN_COUNT = 20;     // 가방칸수
    private const int STORAGE_COUNT = 25;     // 창고칸수

    /// <summary>
    /// Becomes true once a drag has really moved, and stops the release from being handled as a tap
    /// that opens the info popup.
    /// </summary>
    bool _clickCheck = false;

    public override void RefreshTextColor() { }

    void Awake()
    {
        for( int i = 0; i < _txtBagTab.Length; i++ ) {
            // Each bag tab label gets its one-based number, so the first one shows 1.
            _txtBagTab[ i ].text = string.Format( Global.getText( "UI_Item_38" ), i+ 1 );
        }

        _txtTab3.text = string.Format( Global.getText( "UI_Item_13" ), UserItemData._myItemBoxList.Count, Util.GetBoxStorageCnt() );




        // Starts on the box tab; because the tab handlers return when their index is already
        // current, OnClickTab3 called from OnEnable does no work the first time.
        _tabIdx = 2;

        // Registers this board as the shared instance that StorageTabSetting reads back, and keeps
        // it alive across scene loads.
        GameSceneClass._gUIItemBoard = this;
        DontDestroyOnLoad( gameObject );

        _selectItem = null;
        // Slots must exist before MakeItem, because MakeCellList indexes straight into
        // _invenCellList and _storageCellList.
        MakeSlot();
        MakeItem();

        StoragePopupActive(false);

        if (GameSceneClass._gTopBarUiRoot != null)
            GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();

        for( int i=0;i<_storageTab.Length;i++ ) {

            // A copy of the loop counter is captured so each listener keeps its own tab index;
            // capturing i directly would make every closure see the final value.
            int index = i;
            _storageTabArea[i] = _storageTab[i].GetComponent<RectTransform>();

            _storageTab[i].onValueChanged.AddListener( delegate ( bool value ) { StorageTabSetting( index, value ); } );
        }

        // -1 marks that no equipment slot is being dragged; OnPointerUp branches on this value.
        _uiEquipment._dragSlotIdx = -1;

        StorageTabEnableSetting();


        _uiStorageSlotAdd.Init();

        _txtTitle.text = Global.getText( "UI_Item_32" );
    }

    private void OnDisable()
    {
        StoragePopupActive(false);
    }

    public void OnEnable()
    {
        // Forces the box tab on and the other two off each time the board is shown.
        _tab[ 2 ].isOn = true;

        _tab[1].isOn = false;
        _tab[0].isOn = false;

        NewIconActive();

        OnClickTab3(true);
    }

    public void Tutorial()
    {
        // Opens the info popup for the first bag cell whose item has _iNo 50002; nothing happens
        // if no cell holds it.
        for( int i = 0; i < _invenCellList.Count; i++ ) 
        {
            if( _invenCellList[i]._item == null )
                continue;

            if( _invenCellList[i]._item._iNo == 50002 ) {
                GameSceneClass._gUIItemInfoPopup.ShowItemPopup( _invenCellList[i]._item, _invenCellList[i] );
                break;
            }
        }
    }

    public GameObject[] _newIconList;

    public void NewIconActive()
    {
        // Icon 0 follows the new-item flag, 1 the new-gem flag and 2 the new-box flag, each shown
        // only when the flag equals 1; entries past index 2 are left untouched.
        for( int i = 0; i < _newIconList.Length; i++ ) 
        {
            if( i == 0 )
                _newIconList[ i ].SetActive( UserItemData._newItem == 1 );

            if( i == 1 )
                _newIconList[i].SetActive(UserItemData._newGem == 1);
            
            if( i == 2 )
                _newIconList[ i ].SetActive( UserItemData._newBox == 1 );
        }

        // Saves after every refresh, so cleared new flags persist.
        UserItemData.SaveData();
    }

    /// <summary>
    /// 탭1을 눌렀을 때 입니다.
    /// </summary>
    /// <param name="val"></param>
    public void OnClickTab1( bool val )
    {
        // Ignores both the toggle-off event and a repeat selection of the tab already shown.
        if( _tabIdx == 0 || val == false )
            return;

        MGSound._instance.playEff( "fx_click_02" );

        _tabIdx = 0;

        _invenContent.SetActive(true);
        _boxContent.SetActive(false);

        // Cells are cleared before refilling, because MakeCellList only sets cells that have an
        // item and would otherwise leave stale ones.
        ClearCellList();
        MakeCellList( UserItemData._myItemList );

        _uiEquipment.ResetSlot();

        _txtTitle.text = Global.getText( "UI_Item_14" );

        // Returns to storage page 0, which also rebuilds the cells once more for the new list.
        StorageTabReset();
        StorageTabEnableSetting();

        UserItemData._newItem = 0;
        NewIconActive();
        _btnCombineJewel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 탭2을 눌렀을 때 입니다.
    /// </summary>
    /// <param name="val"></param>
    public void OnClickTab2( bool val )
    {
        if( _tabIdx == 1 || val == false )
            return;

        MGSound._instance.playEff( "fx_click_02" );

        _tabIdx = 1;

        _invenContent.SetActive(true);
        _boxContent.SetActive(false);

        ClearCellList();
        MakeCellList( UserItemData._myGemList );

        _uiEquipment.ResetSlot();

        _txtTitle.text = Global.getText( "UI_Item_15" );

        StorageTabReset();
        StorageTabEnableSetting();

        UserItemData._newGem = 0;
        NewIconActive();

        _btnCombineJewel.gameObject.SetActive(true);
        // The merge-all button is only clickable when at least one pair of gems can still be
        // combined.
        _btnCombineJewel.interactable = HasAbleToCombineGem();
    }

    public void OnClickTab3( bool val )
    {
        if( _tabIdx == 2 || val == false )
            return;

        MGSound._instance.playEff("fx_click_02");

        _tabIdx = 2;

        _invenContent.SetActive(false);
        _boxContent.SetActive(true);

        // The storage popup is closed when switching to the box view.
        StoragePopupActive(false);
        _txtTitle.text = Global.getText( "UI_Item_32" );

        UserItemData._newBox = 0;
        NewIconActive();
        _btnCombineJewel.gameObject.SetActive(false);
    }


    /// <summary>
    /// 스토리지 탭을 활성화합니다.
    /// </summary>
    void StorageTabReset()
    {
        // Clearing the index to -1 first makes StorageTabSetting(0) pass its equality guard, so
        // page 0 is always rebuilt.
        _storageTabIdx = -1;

        StorageTabSetting( 0, true );

        for ( int i = 0; i < _storageTab.Length; i++ ) {
            _storageTab[ i ].isOn = ( i == 0 );
        }
    }


    int StorageTabCheck()
    {
        // Returns the first storage tab under the mouse, or -1 when none is.
        for( int i = 0; i < _storageTabArea.Length; i++ ) {

            if (RectTransformUtility.RectangleContainsScreenPoint( _storageTabArea[i], Input.mousePosition ))
                return i;
        }

        return -1;
    }


    public void StorageTabEnableSetting()
    {
        // On the box tab val stays -1, so every storage toggle is hidden and disabled.
        int val = -1;

        // 아이템탭일 때
        if( _tabIdx == 0 ) {

            val = UserItemData._itemStorageCnt;
        }
            // 보석탭일 때
        else if( _tabIdx == 1 ) {

            val = UserItemData._gemStorageCnt;
        }

        for( int i = 0; i < _storageTab.Length; i++ ) {

            // Page i is usable when the unlocked storage count is at least i; for example, a count
            // of 1 enables pages 0 and 1 and disables the rest.
            _storageTab[ i ].graphic.gameObject.SetActive( val >= i );
            _storageTab[ i ].enabled = val >= i;
        }
    }

    /// <summary>
    /// 스토리지 탭을 눌렀을 때입니다.
    /// </summary>
    /// <param name="tabIdx"></param>
    void StorageTabSetting( int tabIdx, bool change )
    {
        // Runs on each toggle value change; the toggle-off event and reselecting the current page
        // are ignored.
        if( _storageTabIdx == tabIdx || change == false )
            return;

        int val = -1;

        // 아이템탭일 때
        if (GameSceneClass._gUIItemBoard._tabIdx == 0)
        {
            val = UserItemData._itemStorageCnt;
        }
        // 보석탭일 때
        else if (GameSceneClass._gUIItemBoard._tabIdx == 1)
        {
            val = UserItemData._gemStorageCnt;
        }

        // Pages beyond the unlocked storage count are refused, and _storageTabIdx keeps its old
        // value.
        if ( tabIdx > val )
            return;

        _storageTabIdx = tabIdx;

        // Slot indices are renumbered before the refill, so drops onto storage cells use the new
        // page's range.
        SlotIdxReset();
        ClearCellList();

        if( _tabIdx == 0 ) {
            MakeCellList( UserItemData._myItemList );
        } else {
            MakeCellList( UserItemData._myGemList );
        }

        // The slot-add panel is re-initialised after each page change, since CellCheck and drops
        // skip storage cells while that panel is active.
        _uiStorageSlotAdd.Init();
    }


    /// <summary>
    /// 가방 창고 변환시 창고에 셋팅되는 아이템들 슬롯인덱스 리셋
    /// </summary>
    void SlotIdxReset()
    {
        // Page 0 starts at 20 and page 1 at 45, so the third storage cell on page 1 gets index 47.
        int startIdx = INVEN_COUNT + ( _storageTabIdx * STORAGE_COUNT );

        for( int i = 0; i < _storageCellList.Count; i++ ) {

            _storageCellList[ i ]._slotIdx = startIdx + i;
        }
    }



    #region -- 셀 추가 ----

    /// <summary>
    /// 모든 셀리스트 정보를 초기화합니다.
    /// </summary>
    void ClearCellList()
    {
        for( int i = 0; i < _invenCellList.Count; i++ ) {

            _invenCellList[ i ].SetItem( null );
        }

        for( int i = 0; i < _storageCellList.Count; i++ ) {

            _storageCellList[ i ].SetItem( null );
        }
    }


    /// <summary>
    /// 각 Row에 셀을 추가합니다.
    /// </summary>
    void MakeSlot() {

        int idx = 0;

        // Four bag rows; each row's slots get running indices from 0, so they match the item slot
        // indices MakeCellList uses directly.
        for( int i = 0;i < 4;i++ ) {

            GameObject obj = Instantiate( _cell );

            obj.transform.SetParent( _cell.transform.parent );
            obj.transform.localScale = Vector3.one;

            obj.SetActive( true );

            UIItemRow row = obj.GetComponent<UIItemRow>();

            for (int j = 0; j < row._slotList.Length; j++)
            {
                row._slotList[ j ]._slotIdx = idx;

                _invenCellList.Add(row._slotList[j]);
                idx++;
            }
        }


        idx = 0;

        // Five storage rows under _storageContent, first numbered from 20 as page 0; SlotIdxReset
        // renumbers them for other pages.
        for( int i = 0; i < 5; i++ ) 
        {
            GameObject obj = Instantiate( _cell );

            obj.transform.SetParent( _storageContent );
            obj.transform.localScale = Vector3.one;

            obj.SetActive( true );

            UIItemRow row = obj.GetComponent<UIItemRow>();

            for( int j = 0; j < row._slotList.Length; j++ ) {

                row._slotList[ j ]._slotIdx = INVEN_COUNT + idx;

                _storageCellList.Add( row._slotList[ j ] );
                idx++;
            }
        }
    }


    void MakeItem()
    {
        MakeCellList( UserItemData._myItemList );
    }


    //슬롯 인덱스가 아이템가방 20칸보다 작으면 아이템가방에, 클 경우 저장가방에 저장한다.
    void MakeCellList( List<Item> itemList )
    {
        // Places only the items that belong on the current storage page; items on other pages stay
        // in the list but get no cell.
        for( int i = 0; i < itemList.Count; i++ ) {

            if( itemList[ i ]._slotIdx > 19 ) {

                // Slots above 44 are on page 1 or higher; storageIdx is zero for page 1 and 25 for
                // page 2, so on page 2 slot 72 gives idx 72 - 69 = 3 and lands in storage cell 2.
                if (itemList[i]._slotIdx > 44) {

                    int storageIdx = ( _storageTabIdx - 1 ) * STORAGE_COUNT;

                    if ( itemList[ i ]._slotIdx > 44 + storageIdx && itemList[ i ]._slotIdx < 70 + storageIdx ) {

                        int idx = itemList[ i ]._slotIdx - ( 44 + storageIdx );
                        _storageCellList[ idx - 1 ].SetItem( itemList[ i ] );
                    }
                }
                    else if( _storageTabIdx == 0 )
                        _storageCellList[ itemList[ i ]._slotIdx - INVEN_COUNT ].SetItem( itemList[ i ] );


                continue;
            }

            _invenCellList[ itemList[ i ]._slotIdx ].SetItem( itemList[ i ] );
        }
    }  

    #endregion



    #region -- 드래그 ----

    public void OnPointerDown( PointerEventData pData )
    {
        // A new press is ignored while a cell is already held.
        if( _selectItem != null )
            return;

        // The target is recognised by its GameObject name: names containing Slot are grid cells,
        // and names containing Equipment are equipment slots whose sibling index is the slot
        // number.
        if ( pData.pointerEnter != null && pData.pointerEnter.name.Contains("Slot") )
        {
            UIItemCell itemCell = pData.pointerEnter.GetComponent<UIItemCell>();
            // Pressing an empty cell does not start a drag, but still records the current page.
            if (itemCell != null && itemCell._item != null)
            {
                OnSelectCell(pData.pointerEnter.transform);
            }

            _selectTabIdx = _storageTabIdx;
        }
           

        else if( pData.pointerEnter != null && pData.pointerEnter.name.Contains( "Equipment" ) ) {

            OnSelectEquip( pData.pointerEnter.transform.GetSiblingIndex() );

            _selectTabIdx = _storageTabIdx;
        }
    }


    public void OnSelectEquip( int slotIdx )
    {
        // Empty equipment slots cannot be dragged.
        if( !UserItemData._equipmentList.ContainsKey( slotIdx ) )
            return;

        if( _selectCopyCell != null ) {
            Destroy( _selectCopyCell.gameObject );
            _selectCopyCell = null;
        }

        // Clones the equipped item's image, places it 10 units above the original at 1.1 scale
        // under the UI root, and dims the original to half alpha until ResetEquipment runs.
        GameObject obj = Instantiate( _uiEquipment._itemList[ slotIdx ].gameObject );

        _selectCopyCell = obj.transform;
        _selectCopyCell.SetParent( GameSceneClass._gUiRoot.transform );
        _selectCopyCell.localScale = new Vector3( 1.1f, 1.1f, 1.1f ); ;

        Transform ts = _uiEquipment._itemList[ slotIdx ].transform;
        _selectCopyCell.position = new Vector2( ts.position.x, ts.position.y + 10 );

        _uiEquipment._itemList[ slotIdx ].color = new Color( 1, 1, 1, 0.5f );

        // Setting _dragSlotIdx is what later routes the release to the equipment branch of
        // OnPointerUp.
        _uiEquipment._dragSlotIdx = slotIdx;
    }


    /// <summary>
    /// 셀을 선택했을 때 입니다.
    /// </summary>
    /// <param name="ts"></param>
    public void OnSelectCell( Transform ts )
    {
        _selectCell = ts;

        UIItemCell itemCell = _selectCell.GetComponent<UIItemCell>();
        Item item = itemCell._item;

        _selectItem = item;

        // Any leftover floating copy is destroyed first, so only one copy exists at a time.
        if ( _selectCopyCell != null ) {
            Destroy( _selectCopyCell.gameObject );
            _selectCopyCell = null;
        }

        GameObject copy = Instantiate( ts.gameObject );

        _selectCopyCell = copy.transform;
        _selectCopyCell.SetParent( GameSceneClass._gUiRoot.transform );

        _selectCopyCell.localScale = new Vector3( 1.1f, 1.1f, 1.1f );
        _selectCopyCell.position = new Vector2( ts.position.x, ts.position.y + 10  );

        // The copy is shown without its slot frame, and the item loses its new mark once it is
        // picked up.
        _selectCopyCell.GetComponent<UIItemCell>().SetSlotVisible( false );

        itemCell._item._newIcon = false;
        itemCell._newIcon.SetActive( false );
    }


    void Update()
    {
        if ( _selectCopyCell != null )
        {
            if (_selectCell != null)
            {
                // Dragging only begins after the pointer leaves the source rectangle; small
                // movements inside it still count as a click.
                if (_beginDrag || !RectTransformUtility.RectangleContainsScreenPoint(_selectCell.GetComponent<RectTransform>(), Input.mousePosition))
                {
                    _beginDrag = true;
                    _selectCopyCell.position = Input.mousePosition;
                    _clickCheck = true;
                }
            }       
            else if (_uiEquipment.GetSelectEqRT() != null )
            {
                if (_beginDrag || !RectTransformUtility.RectangleContainsScreenPoint(_uiEquipment.GetSelectEqRT() , Input.mousePosition))
                {
                    _beginDrag = true;
                    _selectCopyCell.position = Input.mousePosition;
                    _clickCheck = true;
                }
            }
                     

            // Hovering a storage tab while holding something switches to that page through the
            // toggle listener, which rebuilds the cells under the drag.
            int idx = StorageTabCheck();

            if (idx != -1)
            {
                _storageTab[idx].isOn = true;
            }
        }
    }

    #endregion 


    /// <summary>
    /// Any click on the board drops both kinds of selection and destroys the floating copy.
    /// </summary>
    public void OnPointerClick( PointerEventData pe )
    {
        ResetSelect();
        ResetSelectEq();
    }


    public void OnPointerUp( PointerEventData pe )
    {
        if( _selectCell != null )
        {
            UIItemCell itemCell = _selectCell.GetComponent<UIItemCell>();

            if (_selectItem != null && GameSceneClass._gUIItemTutorial == null)
            {
                // Equipping is tried first, before the click test, whenever an item is held and no
                // tutorial is running.
                EquipmentCheck(pe.position);
            } 

            // 이동 거리가 멀지 않을 땐 클릭 한것으로 처리합니다.
            if (Vector3.Distance(_selectCell.position, pe.position) < 75 && _selectTabIdx == _storageTabIdx)
            {
                if (GameSceneClass._gUIItemTutorial != null)
                {
                    return;
                }

                if (_clickCheck == false)
                {
                    if (_selectItem != null)
                    {
                        MGSound._instance.playEff(_selectItem.GetItemData().SoundName);
                    }
                    GameSceneClass._gUIItemInfoPopup.ShowItemPopup( _selectItem, itemCell );
                }

                ResetSelect();
                return;
            }
            // The bag grid is checked first, then storage, and storage only when the slot-add
            // panel is hidden.
            CellCheck( pe.position, _invenCellList );
            if (!_uiStorageSlotAdd.gameObject.activeSelf)
            {
                CellCheck(pe.position, _storageCellList);
            }

            ResetSelect();
        }
        else if( _uiEquipment._dragSlotIdx != -1 )
        {
            if(GameSceneClass._gUIItemTutorial != null)
            {
                return;
            }

            // The dragged item is read from the equipment dictionary, using the slot recorded in
            // OnSelectEquip.
            Item item = UserItemData._equipmentList[ _uiEquipment._dragSlotIdx ];
            Vector3 originalPos = _uiEquipment._itemList[ _uiEquipment._dragSlotIdx ].transform.position;

            // 이동 거리가 멀지 않을 땐 클릭 한것으로 처리합니다.
            if (Vector3.Distance( originalPos, pe.position ) < 75) 
            {

                if (GameSceneClass._gUIItemTutorial != null)
                {
                    return;
                }

                if (_clickCheck == false)
                {
                    if (_selectItem != null)
                    {
                        MGSound._instance.playEff(item.GetItemData().SoundName);
                    }

                    if (_clickCheck == false)
                    {
                        GameSceneClass._gUIItemInfoPopup.ShowItemPopup(item);
                    }
                }
            }
            else if( item.GetEquipmentType() == eEquipment.Gem ) {

                // A gem dropped on an unlocked equipment slot either merges with an identical gem
                // that is not yet at top tier, or swaps with a different equipped gem, or moves
                // into an empty slot. Merging removes the dragged entry and raises the target's
                // _iNo by one.
                for( int i = 0; i < _uiEquipment._rtSlotList.Length; i++ ) {

                    if (RectTransformUtility.RectangleContainsScreenPoint(_uiEquipment._glowList[i].GetComponent<RectTransform>(), pe.position)) {

                        // 잠겨있을 경우
                        if( _uiEquipment._lockList[ i ].activeSelf )
                            continue;

                        Item selectItem = null;
                        ///꼈을 경우
                        if ( UserItemData._equipmentList.ContainsKey(i) )
                            selectItem = UserItemData._equipmentList[i];

                        //합치기 검사
                        if( selectItem != null && selectItem._iNo == item._iNo 
                            && DBLoader.GetGemData( item._iNo ).Tier != UserItemData.GEM_MAX_TIER) 
                        {
                            ///들고있는거는 삭제
                            UserItemData._equipmentList.Remove(_uiEquipment._dragSlotIdx);
                            MGSound._instance.playEff("00_gt_sfx_item_jewel_combine");
                            selectItem._iNo++;
                            
                            _uiEquipment.UpdateEquipment();
                            
                            break;
                        }

                            
                       // 장착중인 보석 바꾸기
                        else if (selectItem != null && item.GetEquipmentType() == eEquipment.Gem)
                        {
                            // Swap: the target's gem is kept in temp, the dragged gem is written
                            // to the target key, and temp goes back to the slot the drag came
                            // from.
                            Item temp = UserItemData._equipmentList[i];

                            /// 비어있으면 추가 안되어있으면 선택한거 넣기
                            if (!UserItemData._equipmentList.ContainsKey(i))
                                UserItemData._equipmentList.Add(i, UserItemData._equipmentList[_uiEquipment._dragSlotIdx]);
                            else
                                UserItemData._equipmentList[i] = UserItemData._equipmentList[_uiEquipment._dragSlotIdx];

                            MGSound._instance.playEff("00_gt_sfx_item_jewel_eqip");
                            //들고 있던 보석 장착해제한거에 넣기
                            UserItemData._equipmentList[_uiEquipment._dragSlotIdx] = temp;
                            

                            _uiEquipment.UpdateEquipment();

                            break;
                        }

                        // 비어있으면 여기 장착
                        else if (selectItem == null)
                        {
                            if (!UserItemData._equipmentList.ContainsKey(i))
                                UserItemData._equipmentList.Add(i, UserItemData._equipmentList[_uiEquipment._dragSlotIdx]);
                            else
                                UserItemData._equipmentList[i] = UserItemData._equipmentList[_uiEquipment._dragSlotIdx];


                            
                            MGSound._instance.playEff("00_gt_sfx_item_jewel_eqip");

                            // 원래 있던 자리는 없애기
                            UserItemData._equipmentList.Remove(_uiEquipment._dragSlotIdx);
                            
                            _uiEquipment.UpdateEquipment();

                            break;
                        }

                        // 내가 내려 놓는곳이 비어있지 않고 합칠수 없는 보석이면 다른 자리로 돌아간다.
                        else
                        {
                            MGSound._instance.playEff("00_gt_sfx_item_jewel_eqip");
                            
                        }
                    }
                }
            }

            // Even after the gem handling above, dropping over a bag or storage area unequips the
            // item into the first empty cell of that grid. If the grid is full, an alert is shown
            // instead.
            for( int i = 0; i < _contentArea.Length; i++ ) {

                if (RectTransformUtility.RectangleContainsScreenPoint(_contentArea[i], pe.position)) {

                    MGSound._instance.playEff(item.GetItemData().SoundName);

                    List<UIItemCell> list = _invenCellList;

                    if (i != 0)
                    {
                        // Drops onto storage are abandoned while the slot-add panel is open, and
                        // the method returns before ResetSelectEq runs.
                        if (_uiStorageSlotAdd.gameObject.activeSelf)
                        {
                            return;
                        }

                        list = _storageCellList;
                    }

                    // Adds the item to the gem list or the item list by its data type, and only
                    // then removes it from the equipment panel.
                    if ( TempCheck( list ) ) {

                        if( item.GetItemData().Type == "Gem" ) {
                            UserItemData._myGemList.Add( item );
                            _btnCombineJewel.interactable = HasAbleToCombineGem();
                        }
                        else
                            UserItemData._myItemList.Add( item );
                        
                        AddCellItem( list, item );

                        _uiEquipment.RemoveEquipment();
                    } else
                        GameSceneClass._gUiRoot.ShowSimpleAlert( Global.getText( "UI_Item_33" ) );
                    //insert 실패했으면 원래자리로 돌아가기

                    break;
                }
            }

            // Always clears the equipment drag state and its floating copy.
            ResetSelectEq();
        }
    }


    /// <summary>
    /// True when the list has at least one empty cell; an empty list gives false.
    /// </summary>
    public bool TempCheck( List<UIItemCell> list )
    {
        for( int i = 0; i < list.Count; i++ ) {

            if( list[ i ]._item == null )
                return true;
        }

        return false;
    }

    /// <summary>
    /// Fills only the first empty cell; if there is none, nothing changes.
    /// </summary>
    public void AddCellItem( List<UIItemCell> list, Item item )
    {
        for ( int j = 0; j < list.Count; j++ ) {

            if ( list[ j ]._item == null ) {

                list[ j ].SetItem( item );
                break;
            }
        }
    }

    /// <summary>
    /// Removes the item from the gem list or the item list, chosen by its data type, and clears the
    /// given cell when one is passed; pass null when the source cell currently shows another page's
    /// item.
    /// </summary>
    public void RemoveItem( Item item, UIItemCell cell )
    {
        if (item.GetItemData().Type == "Gem")
        {
            UserItemData._myGemList.Remove(item);
            if(cell != null)
                cell.SetItem(null);
        }
        else
        {
            UserItemData._myItemList.Remove(item);
            if(cell != null)
                cell.SetItem(null);
        }
    }


    /// <summary>
    /// 첫째는 보석 합치는거, 두번째는 가방에 놓기.
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="cellList"></param>
    public bool CellCheck( Vector3 pos, List<UIItemCell> cellList )
    {
        // Handles only the first cell whose rectangle contains the drop point, and returns true
        // only when a merge happened.
        for ( int i = 0; i < cellList.Count; i++ ) {

            RectTransform rt = cellList[ i ].GetComponent<RectTransform>();

            if (RectTransformUtility.RectangleContainsScreenPoint(rt, pos)) {

                UIItemCell itemCell = _selectCell.GetComponent<UIItemCell>();
                UIItemCell other = cellList[ i ].GetComponent<UIItemCell>();

                // 두개가 보석이며 같을 때 
                if ( other._item != null && _selectItem != null
                    && other._item != _selectItem
                    && _selectItem.GetItemData().Type == "Gem"
                    && other._item.GetItemData().Type == "Gem"
                    && _selectItem._iNo == other._item._iNo ) {

                    GameDataEditor.GDEGemData data = DBLoader.GetGemData( _selectItem._iNo );
                    if (data != null && data.Tier == UserItemData.GEM_MAX_TIER)
                    {
                        return false;
                    }

                    //선택된 슬롯이 현재 보는 슬롯에 있으면 선택된셀도 초기화
                    if ( _selectTabIdx == _storageTabIdx || _selectItem._slotIdx < INVEN_COUNT ) 
                        RemoveItem( _selectItem, itemCell );
                    else
                    {
                        if (_uiStorageSlotAdd.gameObject.activeSelf)
                        {
                            return false;
                        }

                        RemoveItem(_selectItem, null);
                    }

                    MGSound._instance.playEff("00_gt_sfx_item_jewel_combine");
                    // The target gem's _iNo goes up by one and its cell is redrawn; the dragged
                    // gem has already been removed from the gem list.
                    other._item._iNo++;
                    other.SetItem( other._item );

                    // During tutorial step 2 a merge advances the tutorial.
                    if( GameSceneClass._gUIItemTutorial != null && UserItemData._tutorialStep == 2 )
                    {
                        GameSceneClass._gUIItemTutorial.OnClickBtn();
                    }

                    GameSceneClass._gLobbyUiRoot.NewTowerCheck();

                    return true;
                }
                else if ( other._item == null ) {

                    if (GameSceneClass._gUIItemTutorial != null)
                    {
                        return false;
                    }


                    // Moving to an empty cell: the source is cleared only when it is visible,
                    // using the same rule as merging; during the tutorial moves are blocked.
                    if ( _selectTabIdx == _storageTabIdx || _selectItem._slotIdx < INVEN_COUNT ) 
                        itemCell.SetItem( null );


                    other.SetItem( _selectItem );
                    if (_selectItem != null)
                    {
                        if (_selectItem.GetEquipmentType() == eEquipment.Gem)
                        {
                            MGSound._instance.playEff("00_gt_sfx_item_jewel_combine");
                        }
                        else
                        {
                            MGSound._instance.playEff(_selectItem.GetItemData().SoundName);
                        }
                    }

                }

                return false;
            }
        }

        return false;
    }


    public void EquipmentCheck( Vector3 pos )
    {
        for( int i = 0; i < _uiEquipment._rtSlotList.Length; i++ ) {

            if (RectTransformUtility.RectangleContainsScreenPoint(_uiEquipment._glowList[i].GetComponent<RectTransform>(), pos)) {

                //묶인 아이템으로 장착 못함
                if ( _selectItem._unknown ) {
                    return;
                }

                UIItemCell itemCell = _selectCell.GetComponent<UIItemCell>();
                // The returned item is treated as what the slot held before; getting the held item
                // back means nothing changed, and null means the slot was empty.
                Item selectItem = _uiEquipment.SetEquipment(_selectItem, i);

                if(selectItem == _selectItem)
                {
                    return;
                }

                if ( selectItem == null ) {

                    MGSound._instance.playEff( _selectItem.GetItemData().SoundName );

                    // Slot was empty: the item leaves the bag list, and its cell is cleared only
                    // if it is still shown.
                    if ( _selectTabIdx == _storageTabIdx || _selectItem._slotIdx < INVEN_COUNT )
                        RemoveItem( _selectItem, itemCell );
                    else
                        RemoveItem( _selectItem, null );
                }
                else if ( selectItem.GetItemData().Type == "Gem" ) {

                    // An equal gem below top tier merges: the held gem is removed, and the
                    // equipped one is upgraded and set again in the same slot.
                    if ( _selectItem._iNo == selectItem._iNo
                        && DBLoader.GetGemData( selectItem._iNo ).Tier != UserItemData.GEM_MAX_TIER ) {

                        MGSound._instance.playEff("00_gt_sfx_item_jewel_combine");

                        RemoveItem( _selectItem, itemCell );
                        selectItem._iNo++;
                        _uiEquipment.SetEquipment( selectItem, i );
                    } else {

                        // Otherwise swap: the previously equipped item takes the held item's place
                        // in its list and in its cell.
                        UserItemData._myGemList[ UserItemData._myGemList.IndexOf( _selectItem ) ] = selectItem;
                        itemCell.SetItem( selectItem );
                        MGSound._instance.playEff( _selectItem.GetItemData().SoundName );
                    }
                } else {

                    UserItemData._myItemList[ UserItemData._myItemList.IndexOf( _selectItem ) ] = selectItem;
                    itemCell.SetItem( selectItem );
                    MGSound._instance.playEff( _selectItem.GetItemData().SoundName );
                }
            }
        }
    }



    /// <summary>
    /// Sorts only the items in the grid now shown, highest _rating first, then highest _iNo, then
    /// highest current slot.
    /// </summary>
    public void SortSlot( int listType )    // 0 : 가방, 1 : 창고
    {
        int startIdx = 0;
        List<UIItemCell> itemCellList = _invenCellList;

        if ( listType == 1 ) {
            startIdx = INVEN_COUNT + ( _storageTabIdx * STORAGE_COUNT );
            itemCellList = _storageCellList;
        }

        List<Item> sortList = new List<Item>();

        for ( int i = 0; i < itemCellList.Count; i++ ) {

            if ( itemCellList[ i ]._item != null )
                sortList.Add( itemCellList[ i ]._item );
        }

        sortList.Sort( delegate ( Item item1, Item item2) {
            
            if ( item1._rating < item2._rating ) return 1;
            if ( item1._rating > item2._rating ) return -1;

            if ( item1._iNo < item2._iNo ) return 1;
            if ( item1._iNo > item2._iNo ) return -1;

            if ( item1._slotIdx < item2._slotIdx ) return 1;
            if ( item1._slotIdx > item2._slotIdx ) return -1;

            return 0;
        });

        // Sorted items get consecutive indices from the page start; on storage page 1, three items
        // get slots 45, 46 and 47, so empty gaps move to the end.
        for ( int i = 0; i < sortList.Count; i++ ) {

            sortList[ i ]._idx = startIdx + i;
            sortList[ i ]._slotIdx = startIdx + i;
        }

        ClearCellList();

        if( _tabIdx == 0 ) {
            MakeCellList( UserItemData._myItemList );
        } else {
            MakeCellList( UserItemData._myGemList );
        }
    }


    public void OnClickSound()
    {
        MGSound._instance.playEff("fx_click_02");
    }

    public void StoragePopupActive(bool active)
    {
        // Does nothing while the return popup is open.
        if (GameSceneClass._gLobbyUiRoot._returnPopupObj.activeSelf) return;
        
        _storagePopup.SetActive(active);
        // The top bar goes to the front of its parent's children, so it is drawn behind the
        // storage popup, and back to the end, drawn on top, when the popup closes.
        if (GameSceneClass._gTopBarUiRoot != null && _storagePopup.activeSelf)
        {
            GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();
        }
        else if (GameSceneClass._gTopBarUiRoot != null)
        {
            GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Toggle version used from UI events; it re-initialises the slot-add panel before flipping
    /// visibility.
    /// </summary>
    public void StoragePopupActive()
    {
        _uiStorageSlotAdd.Init();
        _storagePopup.SetActive(!_storagePopup.activeSelf);
        if(_storagePopup.activeSelf)
        {
            GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();
        }
        else
        {
            GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
        }
    }

    public void ResetSelectEq()
    {
        // Restores the equipment images and destroys the copy; _clickCheck is cleared even when no
        // copy exists.
        if (_selectCopyCell != null)
        {
            _beginDrag = false;

            _uiEquipment.ResetEquipment();
            Destroy(_selectCopyCell.gameObject);
            _selectCopyCell = null;
            _clickCheck = false;

        }
        _clickCheck = false;
    }
    public void ResetSelect()
    {
        // Without a selected cell there is nothing to reset, and any equipment copy is left for
        // ResetSelectEq.
        if ( _selectCell == null )
            return;

        _beginDrag = false;

        _selectCell = null;
        _selectItem = null;

        
        Destroy(_selectCopyCell.gameObject);
        _selectCopyCell = null;
        _clickCheck = false;
    }

    public void CallBackRemoveItem(Item item)
    {
        int idx = -1;

        // Looks up the removed item among equipped items, then among equipped gems; the last
        // matching key wins.
        foreach(KeyValuePair<int, Item> pair in UserItemData._itemEqList)
        {
            if(pair.Value.Equals(item))
            {
                idx = pair.Key;
            }
        }

        // An equipped item only leaves its dictionary and the panel is refreshed; the bag lists
        // are not touched.
        if(idx != -1)
        {
            UserItemData._itemEqList.Remove(idx);
            _uiEquipment.ResetSlot();
            return;
        }

        foreach (KeyValuePair<int, Item> pair in UserItemData._gemList)
        {
            if (pair.Value.Equals(item))
            {
                idx = pair.Key;
            }
        }

        if(idx != -1)
        {
            UserItemData._gemList.Remove(idx);
            return;
        }

        // Otherwise the item is removed from the list of the current tab and the grid is rebuilt;
        // on the box tab, cells are cleared but nothing is removed.
        ClearCellList();

        if (_tabIdx == 0)
        {
            UserItemData._myItemList.Remove(item);
            MakeCellList(UserItemData._myItemList);
        }
        else if (_tabIdx == 1)
        {
            UserItemData._myGemList.Remove(item);
            MakeCellList(UserItemData._myGemList);
        }

    }

    [SerializeField] private Button _btnCombineJewel = null;

    public void OnClickCombineJewel()
    {
        // The merge-all action runs only when a rewarded ad is loaded; the merging itself happens
        // in the ad's completion callback.
        if (AdNetworkManager.instance.IsRwdAdLoaded() == false)
            return;

        AdNetworkManager.instance.ShowRewardAd("CombineGem", 0, OnCompleteRewaredAd);

        UserData._myAutoBalData.playCount = 0;

        MGSound._instance.playEff("fx_click_02");
    }

    void OnCompleteRewaredAd()
    {
        Debug.Log("OnCompleteRewaredAd");

        /// 보석 통합 ID(18)를 서버에 전송
        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(18, 1);

        bool run = false;

        // Each AutoCombineGem call that returns false merges one pair and removes one gem, so the
        // list shrinks every pass and the loop ends when no pair is left. Example: gems 7, 7, 7, 7
        // become 8, 7, 7, then 8, 8, then 9, as long as those tiers stay below the maximum.
        while(run == false)
        {
            run = AutoCombineGem();
        }

        ClearCellList();
        MakeCellList(UserItemData._myGemList);

        _uiEquipment.ResetSlot();

        StorageTabReset();
        StorageTabEnableSetting();

        UserItemData._newGem = 0;
        NewIconActive();

        _btnCombineJewel.interactable = HasAbleToCombineGem();
    }

    /// <summary>
    /// 보석 ID와 등급이 같은 보석을 하나로 합치고 다른 보석을 가방에서 지운다.
    /// </summary>
    /// <returns></returns>
    bool AutoCombineGem()
    {
        // Finds the first gem below top tier that has a later duplicate, raises the first gem's
        // _iNo by one, deletes the duplicate and returns false; it returns true once no such pair
        // exists.
        for(int i = 0; i < UserItemData._myGemList.Count; i++)
        {
            GameDataEditor.GDEGemData orginData = DBLoader.GetGemData(UserItemData._myGemList[i]._iNo);

            /// 보석 등급이 T5이면 넘어감
            if (orginData != null && orginData.Tier == UserItemData.GEM_MAX_TIER)
            {
                continue;
            }

            for(int j = i + 1; j < UserItemData._myGemList.Count; j++)
            {
                if(UserItemData._myGemList[i]._iNo == UserItemData._myGemList[j]._iNo)
                {
                    UserItemData._myGemList[i]._iNo++;
                    UserItemData._newGem = 1;
                    UserItemData._myGemList.RemoveAt(j);
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Same pair scan as AutoCombineGem, but it only reports whether a merge is possible and
    /// changes nothing.
    /// </summary>
    bool HasAbleToCombineGem()
    {
        for(int i = 0; i < UserItemData._myGemList.Count; i++)
        {
            GameDataEditor.GDEGemData orginData = DBLoader.GetGemData(UserItemData._myGemList[i]._iNo);

            /// 보석 등급이 T5이면 넘어감
            if (orginData != null && orginData.Tier == UserItemData.GEM_MAX_TIER)
            {
                continue;
            }

            for(int j = i + 1; j < UserItemData._myGemList.Count; j++)
            {
                if(UserItemData._myGemList[i]._iNo == UserItemData._myGemList[j]._iNo)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
