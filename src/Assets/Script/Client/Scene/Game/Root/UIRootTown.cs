/*
 * Town screen root: it builds the building list, places owned buildings on the map, spawns
 * workers, and mediates between list cells, map slots and the two info popups. Awake stores the
 * instance in GameSceneClass._gTownUiRoot, makes one list cell per "bldg" row of DBLoader.bldgDts
 * and spawns workers from worker-hut upgrade counts. Start then places owned buildings that have a
 * slot, spawns the wolf and applies the worker speed. _state steers slot clicks: 0 opens a popup
 * or the build list, and 1, set by BldgBatch, places _selectBldg into an empty slot. OnEnable and
 * OnDisable show or hide the map buildings and workers together with this UI.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using MovementEffects;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIRootTown : MonoBehaviour
{
    public Transform _smallNoti;

    public RectTransform _buildListRt;
    public GameObject _cellBldgList;
    /// <summary>
    /// Cells in bldgDts row order. OnShowBldgInfo and MakeBldg search this list by building.
    /// </summary>
    public List<UIBldgListCell> _cellList = new List<UIBldgListCell>();

    public GameObject _goTownLayout;
    public GameObject _goNotiLayout;

    public ScrollRect _scrollBldg;
    public Image _imgShadow;

    public Bldg _selectBldg;
    public Bldg _hallBldg;
    public UITownBasePopup[] _basePopup;

    /// <summary>
    /// Placed map buildings keyed by _bldgNo. Dictionary.Add throws if the same building number is
    /// placed twice.
    /// </summary>
    public Dictionary<int, Building> _mapBldgDic = new Dictionary<int, Building>();
    public List<Worker> _workerList = new List<Worker>();
    public UITownSlot[] _slotList;
    public UITownSlot[] _newSlotList;
    public Button _btnLobby;
    /// <summary>
    /// 0 means normal browsing, 1 means placement mode waiting for a slot click.
    /// </summary>
    public int _state;
    /// <summary>
    /// Empty slot chosen before the build list opened; -1 means none.
    /// </summary>
    private int _selectSlotNo = -1;
    public bool _bottomActive;
    private Wolf _wolf;
    public Toggle _toggle;

    public GameObject[] _lockList;

    public void SetWorkerSpeedX2()
    {
        // _speedCheck is set only on the first worker and only when UserData._workerSpeed is
        // non-zero; Speedx2 is then called on every worker.
        if (_workerList.Count > 0 && UserData._workerSpeed != 0)
        {
            _workerList[0]._speedCheck = true;
        }
        for (int i = 0; i < _workerList.Count; i++)
        {
            _workerList[i].Speedx2();
        }
    }


    public void OnToggleUiActice(bool active)
    {
        print(UserData._workerSpeed);
        if (_mapBldgDic.Count != 0)
        {
            foreach (KeyValuePair<int, Building> pair in _mapBldgDic)
            {
                if (pair.Value != null)
                {
                    pair.Value._goName.SetActive(active);
                    // Stored inverted: 0 means labels shown and 1 means hidden, which is why Start
                    // turns the toggle on when _uiActive is 0. The value is saved inside the loop,
                    // so with no placed buildings the choice is not persisted.
                    UserTownData._uiActive = active == true ? 0 : 1;
                    PlayerPrefEx.setInt("_uiActive", UserTownData._uiActive);
                }
            }
        }
    }

    private void InitWolf()
    {
        GameObject go = GameObject.Instantiate(Global._prefabDic[ePrefabs.Wolf]);
        _wolf = go.GetComponent<Wolf>();
        _wolf.Init(8, true);
    }

    public void InitTutorial(int step = 0)
    {

        gameObject.SetActive(true);
        _goNotiLayout.SetActive(true);
        _goTownLayout.SetActive(false);
        // The town layout is hidden and UITownTutorial starts at the given step.
        _goNotiLayout.GetComponent<UITownTutorial>().Init(step);
    }

    private void Awake()
    {
        this._state = 0;

        // Both popups start with no slide direction; OnMoveAniBldgShow sets it later.
        this._basePopup[0]._ani = 0;
        this._basePopup[1]._ani = 0;
        GameSceneClass._gTownUiRoot = this;

        // Cells must exist before Start calls MakeBldgs, because MakeBldg looks up the cell
        // matching each placed building.
        BldgListMakeCells();

        MakeWorker();
    }

    /// <summary>
    /// Runs after Awake, so the cells and workers already exist when buildings are placed and the
    /// worker speed is applied.
    /// </summary>
    private void Start()
    {
        Init();
        InitWolf();
        SetWorkerSpeedX2();
        _toggle.isOn = UserTownData._uiActive == 0;
    }

    public void ShowNoti()
    {
        // A second call while the notice is still animating is ignored.
        if (_smallNoti.gameObject.activeSelf == true)
        {
            return;
        }

        this._smallNoti.gameObject.SetActive(true);
        CanvasGroup cg = this._smallNoti.GetComponent<CanvasGroup>();
        cg.alpha = 1f;
        // The notice rises from y 120 to 200 over 1.35 s. Its alpha fades to 0 over 0.5 s after a
        // 0.8 s delay, so it deactivates about 1.3 s in, before the move ends.
        _smallNoti.localPosition = new Vector2(0f, 120f);

        this._smallNoti.DOLocalMoveY(200f, 1.35f);
        DOTween.To(()=> cg.alpha, x=>cg.alpha = x ,0f, 0.5f).SetDelay(0.8f).OnComplete(() =>
        {
            this._smallNoti.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Matches the active cell holding bldgNo, then clicks the child at sibling index i + direction
    /// (e.g. -1 for the previous, +1 for the next). Both popups get the direction as _ani. The
    /// neighbour index counts inactive children, and i + direction must be a valid child index for
    /// GetChild.
    /// </summary>
    public void OnMoveAniBldgShow(int bldgNo, int direction)
    {
        for (int i = 0; i < this._scrollBldg.content.childCount; i++)
        {
            Transform childTrans = this._scrollBldg.content.GetChild(i);
            if (childTrans.gameObject.activeSelf == false)
            {
                continue;
            }
            int tmpBldgNo = childTrans.GetComponent<UIBldgListCell>()._bldg._bldgNo;
            if (bldgNo == tmpBldgNo)
            {
                _basePopup[0]._ani = direction;
                _basePopup[1]._ani = direction;
                this._scrollBldg.content.GetChild(i + direction).GetComponent<UIBldgListCell>().OnClickCell();
                break;
            }
        }
    }

    /// <summary>
    /// The search skips inactive children, but the returned value is the raw sibling index that
    /// counts them. Returns -1 when no active cell holds bldgNo.
    /// </summary>
    public int GetBldgIdx(int bldgNo)
    {
        for (int i = 0; i < this._scrollBldg.content.childCount; i++)
        {
            Transform childTrans = this._scrollBldg.content.GetChild(i);
            if (childTrans.gameObject.activeSelf == false)
            {
                continue;
            }

            int tmpBldgNo = childTrans.GetComponent<UIBldgListCell>()._bldg._bldgNo;
            if (bldgNo == tmpBldgNo)
            {
                return i;
            }
        }
        return -1;
    }

    public void OnShowBldgInfo(string indexName, bool build = true)
    {
        if (build == true)
        {
            // With build true, the build list toggles after 0.75 s. A matching cell is clicked
            // after 1.0 s, so it happens once the list has moved.
            Util.CallFuncAfterTime(0.75f, delegate
            {
                this.OnClickBuild();
            });
        }

        int idx = 0;
        for (int i = 0; i < _cellList.Count; i++)
        {
            // Matched by the data's IndexName. If no name matches, no cell is clicked.
            if (_cellList[i]._bldg.GetBldgData().IndexName == indexName)
            {
                idx = i;
                Util.CallFuncAfterTime(1.0f, delegate
                {
                    _cellList[idx].OnClickCell();
                });
                break;
            }
        }
    }

    void OnEnable()
    {
        _imgShadow.gameObject.SetActive(false);
        MapBldgActive(true);
        WorkerActive(true);
    }

    private void OnDisable()
    {
        MapBldgActive(false);
        WorkerActive(false);
    }

    private void OnDestroy()
    {
        // With no arguments, MovementEffects stops all its running coroutines, not only those
        // started by this screen.
        Timing.KillCoroutines();
    }

    public void MapBldgActive(bool active)
    {
        if (_mapBldgDic.Count != 0)
        {
            foreach (KeyValuePair<int, Building> pair in _mapBldgDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.gameObject.SetActive(active);
                }
            }
        }
    }

    public void WorkerActive(bool active)
    {
        for (int i = 0; i < this._workerList.Count; i++)
        {
            if( _workerList[i] != null)
            {
                this._workerList[i].SetActiveWorker(active);
            }
            
        }
    }

    public void Init()
    {
        MakeBldgs();
    }

    void MakeBldgs()
    {
        // The first townhall found becomes _hallBldg.
        foreach (KeyValuePair<int, Bldg> pair in UserData._myBldgData)
        {
            if (pair.Value.GetBldgData().BldgType == "townhall")
            {
                _hallBldg = pair.Value;
                break;
            }
        }
        foreach (KeyValuePair<int, Bldg> bldg in UserData._myBldgData)
        {
            print("나의 건물: "+bldg.Value._bldgNo);
            // Only buildings with a slot (_slotNo not -1) are placed. Each placement runs after
            // 0.01 s with intro true, and the delegate captures its own foreach variable.
            if (bldg.Value._slotNo != -1)
            {
                Util.CallFuncAfterTime(0.01f, delegate
                {
                    MakeBldg(bldg.Value, true);
                }
                );
            }
        }
    }

    #region 건물

    public void SetSelectCell(Bldg bldg)
    {
        // A non-zero _endTime marks a building under construction, which is handled through its
        // map slot. Otherwise townhall and storage open _basePopup[0] and every other type opens
        // _basePopup[1].
        if (bldg._endTime != 0)
        {
            this._selectBldg = bldg;
            OnClickSlot(bldg._slotNo);
        }
        else
        {
            this._selectBldg = bldg;
            if (bldg.GetBldgData().BldgType != "townhall" && bldg.GetBldgData().BldgType != "storage")
            {
                this._basePopup[1].InitUI(this._selectBldg);
            }
            else
            {
                this._basePopup[0].InitUI(this._selectBldg);
            }
        }
    }

    /// <summary>
    /// Flips the build list open or closed. Leaving placement mode here clears the shadow tint and
    /// the selected building.
    /// </summary>
    public void OnClickBuild()
    {
        this._imgShadow.gameObject.SetActive(!this._bottomActive);
        this.BuildListActive(!this._bottomActive);
        if (this._state == 1)
        {
            this._imgShadow.color = new Color(0f, 0f, 0f, 0f);
            this._state = 0;
            this._selectBldg = null;
        }
    }

    public void BuildListActive(bool active)
    {
        // The click sound plays only when the open state actually changes.
        if (this._bottomActive != active)
        {
            MGSound._instance.playEff("fx_click_02", 1f);
        }
        this._bottomActive = active;

        float destY = 0f;

        if (active)
        {
            this._imgShadow.gameObject.SetActive(true);
            this.UpdateTextColor();
            // Opening forgets any preselected slot; OnClickSlot sets it again after this call.
            this._selectSlotNo = -1;
        }
        else
        {
            this._imgShadow.gameObject.SetActive(false);
            this._scrollBldg.content.localPosition = Vector3.zero;
            // When closed, the list slides down by its own height, and its scroll position is
            // reset so it reopens at the top.
            destY = -this._buildListRt.sizeDelta.y;
        }

        this._buildListRt.DOLocalMoveY(destY, 0.3f);
    }

    public void BldgListMakeCells()
    {
        for (int i = 0; i < DBLoader.bldgDts.Count; i++)
        {
            GameDataEditor.GDEBldgData bldgData = DBLoader.bldgDts[i];
            // Rows whose Type is not "bldg" get no cell.
            if (bldgData.Type == "bldg")
            {
                GameObject cellObj = GameObject.Instantiate(_cellBldgList);
                cellObj.SetActive(true);
                Transform transCell = cellObj.transform;
                UIBldgListCell cell = cellObj.GetComponent<UIBldgListCell>();

                transCell.SetParent(_scrollBldg.content);
                transCell.localScale = Vector3.one;

                if (UserData._myBldgData.ContainsKey(bldgData.Index))
                {
                    // Owned buildings reuse the user's Bldg object; unowned ones get a new Bldg
                    // copied from the data row.
                    cell.MakeCell(UserData._myBldgData[bldgData.Index]);
                    _cellList.Add(cell);
                }
                else
                {
                    Bldg newBldg = new Bldg();
                    newBldg.CopyData(bldgData);
                    cell.MakeCell(newBldg);
                    _cellList.Add(cell);
                }
            }
        }
    }

    /// <summary>
    /// Enters placement mode. If a slot was picked before the list opened, the selected building
    /// goes straight into it; otherwise the shadow dims to half alpha until a slot is clicked.
    /// </summary>
    public void BldgBatch()
    {
        this._state = 1;

        if (this._selectSlotNo != -1)
        {
            OnClickSlot(_selectSlotNo);
        }
        else
        {
            this._imgShadow.color = new Color(0f, 0f, 0f, 0.5f);
        }
    }

    public void UpdateTextColor()
    {
        for (int i = 0; i < _cellList.Count; i++)
        {
            _cellList[i].CheckTextColor();
        }
    }

    public void OnClickShadow()
    {
        // In state 0 it closes the build list; in state 1 it cancels placement by clearing the
        // tint. In both cases the slot, the selection and the state are reset.
        switch (this._state)
        {
            case 0:
                this._imgShadow.gameObject.SetActive(true);
                this.BuildListActive(false);
                break;

            case 1:
                this._imgShadow.gameObject.SetActive(true);
                this._imgShadow.color = new Color(0f, 0f, 0f, 0f);
                break;
        }

        this._selectSlotNo = -1;
        this._state = 0;
        this._selectBldg = null;
    }

    public void OnClickSlot(int slotNo)
    {
        UITownSlot slot = _slotList[slotNo].GetComponent<UITownSlot>();

        switch (this._state)
        {
            case 0:
                // In state 0 a filled slot opens the popup for its building type, and an empty
                // slot opens the build list and remembers the slot.
                if (slot._bldg != null)
                {
                    if (slot._bldg.GetBldgData().BldgType != "townhall" && slot._bldg.GetBldgData().BldgType != "storage")
                    {
                        this._basePopup[1].InitUI(slot._bldg);
                    }
                    else
                    {
                        this._basePopup[0].InitUI(slot._bldg);
                    }
                }
                else
                {
                    this.BuildListActive(true);
                    // This must come after BuildListActive(true), which clears _selectSlotNo; the
                    // other order would lose the chosen slot.
                    this._selectSlotNo = slotNo;
                }
                break;

            case 1:
                // In state 1 a building is placed only into an empty slot with a selected
                // building. Any other click in state 1 simply cancels placement.
                if (slot._bldg == null && this._selectBldg != null)
                {
                    slot._bldg = this._selectBldg;
                    slot._bldg._slotNo = slot._slotNo;

                    int currentTime = Util.GetUnixTime();

                    slot._bldg._startTime = currentTime;
                    // Example: a current time of 1000 and a need time of 300 give _endTime 1300.
                    // The upgrade count is reset and the user data is saved before the map object
                    // is made.
                    slot._bldg._endTime = currentTime + slot._bldg.GetNeedTime();
                    slot._bldg._upgradeCnt = 0;
                    slot._bldg.UpdateUserData();

                    MakeBldg(slot._bldg);
                }
                this._selectBldg = null;
                this._state = 0;
                this._imgShadow.color = new Color(0f, 0f, 0f, 0f);
                break;
        }
    }

    public void CellReset()
    {
        for (int i = 0; i < this._cellList.Count; i++)
        {
            this._cellList[i].CellReset();
        }
    }

    /// <summary>
    /// Binds the building to its slot UI and its list cell, then spawns and positions the map
    /// object. A list cell with the same _bldgNo has to exist, and BldgListMakeCells provides one
    /// for each "bldg" row.
    /// </summary>
    void MakeBldg(Bldg bldg, bool intro = false)
    {
        UITownSlot slotObj = _slotList[bldg._slotNo];
        slotObj.gameObject.SetActive(true);

        slotObj._bldg = bldg;

        UIBldgListCell cell = null;
        for (int j = 0; j < _cellList.Count; j++)
        {
            if (_cellList[j]._bldg._bldgNo == bldg._bldgNo)
            {
                cell = _cellList[j];
                break;
            }
        }
        cell._bldg = bldg;
        cell.StartBuilding();
        cell.MakeCell(bldg);

        GameObject go = GameObject.Instantiate(Global._prefabDic[ePrefabs.Bldg]);
        Transform trans = go.transform;
        Building tmpBldg = go.GetComponent<Building>();
        tmpBldg.Init(bldg);

        Vector2 buildPos = Vector2.zero;
        // Fixed world positions for slots 0 to 7; any other slot number leaves the building at the
        // origin.
        switch (bldg._slotNo)
        {
            default:
                break;
            case 0:
                buildPos = new Vector2(-31.19f, 4.50f);
                break;
            case 1:
                buildPos = new Vector2(-21.11f, 1.53f);
                break;
            case 2:
                buildPos = new Vector2(-34.49f, 1.70f);
                break;
            case 3:
                buildPos = new Vector2(-24.07f, 4.43f);
                break;
            case 4:
                buildPos = new Vector2(-27.27f, 1.81f);
                break;
            case 5:
                buildPos = new Vector2(-34.62f, 6.22f);
                break;
            case 6:
                buildPos = new Vector2(-19.85f, 5.67f);
                break;
            case 7:
                buildPos = new Vector2(-27.26f, 7.09f);
                break;
        }
        trans.position = buildPos;

        float x = 0;
        if (GameSceneClass._gLobbyUiRoot.GetComponent<CanvasGroup>().alpha == 1)
        {
            x = 30.04f;
        }

        // The slot button is placed at the building's world position projected through the main
        // camera, shifted by 30.04 in x when the lobby canvas group's alpha is exactly 1.
        _slotList[bldg._slotNo].transform.position = GameSceneClass._mainCam.WorldToScreenPoint(new Vector2(buildPos.x +x, buildPos.y));
        // z is set equal to y, so depth follows vertical position.
        trans.transform.position = new Vector3(trans.position.x, trans.position.y, trans.position.y);

        // Registered here so MapBldgActive and the label toggle can reach the placed building.
        _mapBldgDic.Add(bldg._bldgNo, tmpBldg);


    }
    #endregion
    void MakeWorker()
    {
        for (int i = 0; i < 3; i++)
        {
            // Worker count per hut type equals that hut's upgrade count. E.g. bldg_workerhut_02
            // upgraded twice spawns workers at positions 0 and 1 with that name.
            int cnt = UserTownData.GetUpgradeCnt("bldg_workerhut_0" + (i + 1));
            for (int j = 0; j < cnt; j++)
            {
                MakeWorkerObj("bldg_workerhut_0" + (i + 1), j);
            }
        }
    }

    public void MakeWorkerObj(string name, int pos)
    {
        GameObject go = GameObject.Instantiate(Global._prefabDic[ePrefabs.Worker]);
        Transform trans = go.transform;
        // GetWorkerPos supplies x and y for the position and z for the x scale.
        trans.position = new Vector3(UserTownData.GetWorkerPos(name, pos).x, UserTownData.GetWorkerPos(name, pos).y, 0f);
        trans.localScale = new Vector3(UserTownData.GetWorkerPos(name, pos).z, trans.localScale.y, trans.localScale.z);
        Worker worker = go.GetComponent<Worker>();
        worker._no = pos;
        worker.Init(name);
        _workerList.Add(worker);
        // Runs after each add, so every existing worker has the speed setting applied again each
        // time one is spawned.
        SetWorkerSpeedX2();
    }
}
