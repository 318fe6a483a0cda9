/*
 * Runs the lobby screen. Awake wires the five tab toggles, the popup-closing screens and every
 * entry of _myButtons to handlers, then builds hero and tower button grids from static user data
 * and grants pending stage-reward heroes. Start and OnEnable unlock tabs, icons and the return
 * room from wave progress and tutorial flags. Buttons reach btnClickType through btnClick by array
 * index, the sliding main frame is driven by moveMainFrameUi and setAniMainFrmUi, which share
 * beforeTabId and bMainFrameHide, and gate upgrades, enhancement and tower equipping change
 * UserData, rebuild the base entity and save through PlayerPrefEx. Test handlers overwrite
 * currencies, and TownLocalPushCheck schedules local notifications for long building timers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using Assets.SimpleAndroidNotifications;
using NiobiumStudios;

/// <summary>
/// Awake stores this instance in GameSceneClass._gLobbyUiRoot, and several methods below also reach
/// their own fields through that static reference rather than through this.
/// </summary>
public class UIRootLobby : MonoBehaviour
{
    //로비 화면별 게시판
    public enum eLobbyBoard
    {
        CastleBoard,
        HeroBoard,
        TowerBoard,
        ShopBoard,
    }

    //로비 버튼 타입
    public enum eLobbyButtons
    {
        /// <summary>
        /// The numeric value of each member is used as an index into _myButtons (see btnNames and
        /// calls like _myButtons[(int)eLobbyButtons.Return]), so this order must match the order of
        /// buttons assigned in the inspector.
        /// </summary>
        Battle,
        UpgradeGate,
        UpgradeBowman,
        TowerPickClose,
        /// <summary>
        /// The six pick members, in this order, are routed by btnClickType to equipTower slots 0 to
        /// 5, which equipTower casts to eTowerSlot, so both enums must keep the same slot order.
        /// </summary>
        PickTop1,
        PickBottom1,
        PickTop2,
        PickBottom2,
        PickTop3,
        PickBottom3,
        PickGate,
        TowerBuild,
        TowerSort,
        Return,
        GateEnhance,
        TowerRemove,
    }

    public enum eTempMenuState
    {
        None,
        FromStart,
        FromDeck,
    }

    /// <summary>
    /// Reused for the "Base_{n}" animation names; each use first empties it with Remove(0, Length)
    /// so no text from an earlier upgrade is left behind.
    /// </summary>
    private StringBuilder _sb;

    public UILobbyMinionCell[] _minionCellList;

    /// <summary>
    /// Every non-null entry gets a click listener in Awake; entry i is treated as the button of
    /// eLobbyButtons value i.
    /// </summary>
    public Button[] _myButtons;

    public UIBoard[] _lobbyBoards;

    /// <summary>
    /// Filled in Awake so that btnNames[i] equals (eLobbyButtons)i; btnClick looks up the clicked
    /// button's index here to pick the action.
    /// </summary>
    private eLobbyButtons[] btnNames;

    private RectTransform _heroTrm;
    private RectTransform _deckTrm;

    //게이트 업그레이드 버튼 표시 숫자
    public Text _upgradeGateText;
    public Text _upgradeBowmanText;

    //메인 프레임 텍스트
    public Text _gateLevelText;
    public Text _bowmanLevelText;
    public Text _gateHpText;
    public Text _bowmanDamageText;

    /// <summary>
    /// Cached gold cost of the next gate upgrade. It stays 0 until refreshUpgradePrice runs, and
    /// CheckMinon compares the player's gold against it to colour the button.
    /// </summary>
    private int _gateUpgradeGold;
    private int _bowmanUpgradeGold;
    private int _bombUpgradeGold;

    private int _towerBuildJewel;

    public Text _baseEnhanceLvText;
    public Text _baseEnhanceNeedNumText;

    private int needOldNum;
    private int enhanceNeedNum;

    public static eTempMenuState _tempMenuState;

    public GameObject popupCloseScreenObj;
    public GameObject subPopupShadowObj;
    public GameObject mainFrameObj;
    /// <summary>
    /// Set to true by setAniMainFrmUi(true), which slides the frame to x = 490, and to false when
    /// it slides to x = -5 or when OnEnable places it at -645. moveMainFrameUi reads it to decide
    /// whether a tab press toggles or only switches tabs.
    /// </summary>
    public bool bMainFrameHide;
    private RectTransform mainFrmTrm;
    //로비 상단바 메뉴 클릭시 메뉴판
    public GameObject tabBtnBaseObj;
    public GameObject tabBtnHeroObj;
    public GameObject tabBtnTowerObj;
    public GameObject tabBtnShopObj;
    public GameObject tabBtnItemObj;

    public GameObject _returnLockBtn;

    public GameObject _tabLockHeroObj;
    public GameObject _tabLockTowerObj;
    public GameObject _tabLockShopObj;
    public GameObject _tabLockItemObj;

    public Toggle tglBase;
    public Toggle tglHero;
    public Toggle tglTower;
    public Toggle tglShop;
    public Toggle tglItem;

    /// <summary>
    /// The tab id (1 to 5) last pressed. btnClickMaintabClose replays it so the close screen
    /// toggles the same tab that opened the frame.
    /// </summary>
    private int beforeTabId;
    public GameObject subPopupObj;

    public ToggleGroup heroTglGrpObj;
    private Transform[] heroCards;
    private Toggle[] tglHeros;

    public GameObject heroDetailPopupObj;
    public GameObject towerDetailPopupObj;
    public Image[] heroFaceImgObjs;

    public GameObject _gridTowerObj;
    public GameObject _gridHeroObj;

    [System.NonSerialized]
    public UIBtnConTowerView towerConViewObj;
    public UIBtnConHeroView heroConViewObj;

    public GameObject _towerEquipShadowObj;
    public GameObject _clickBtnGroup1;
    public GameObject _clickBtnGroup2;

    public Spine.Unity.SkeletonGraphic _pickTowerImg;

    [Header("Popup UI Elements")]
    public UIPopupTowerBuild _towerBuildPopupObj;
    public UIPopupHeroGet _heroGetPopupObj;
    public UIPopupAds _adsPopupObj;
    public UIPopupNotify _notifyPopupObj;
    public GameObject _firstRewardPopupObj;
    public GameObject _returnPopupObj;
    public GameObject _towerRemovePopupObj;
    public UIPopupShop _shopPopupObj;
    public UIPopupPurchased _purchasedPopupObj;
    public UIPopupNickEdit _nickEditPopupObj;

    //웨이브 컨트롤 테스트
    public GameObject _waveTestObj;
    public InputField _testCntInput;



    //ui LocalPosition 담아두기
    public Vector3 _baseLocalPosition;

    //할인 상품 아이콘
    public GameObject _goSaleIcon;
    //캐쉬템 new 아이콘
    public GameObject _goNewItemIcon;
    //특성 new 아이콘
    public GameObject _goNewTalIcon;
    //특성창 new 아이콘
    public GameObject _goTabTalNew;


    public GameObject _goNewTowerBuild1;
    public GameObject _goNewTowerBuild2;


    //리턴룸 잠금 & 입장가능 변수
    public GameObject _goReturnLock;
    public GameObject _goReturnParicle;

    //게이트 특수성 타격음 조정용 카운트
    private int _castleBtnCnt;

    /// <summary>
    /// Filled by createHeroInGrid with one entry per created hero button; refreshHeroBtnText walks
    /// it.
    /// </summary>
    public List<UIShowHeroBtn> _heroBtnList = new List<UIShowHeroBtn>();

    public Text _txtNowWave;
    public Text _txtReturnWave;
    public Text saveDataText;
    public Text _txtLockTower;
    public Text _txtLockShop;
    public Text _txtLockItem;
    public Text _txtIfWave;
    public Text _txtIflock;
    public Text _txtChamplock;
    public GameObject _btnBoss;
    public GameObject _btnIf;
    public GameObject _btnIfLock;
    public GameObject _btnIfNew;
    public GameObject _btnChampLock;
    public GameObject _btnChampNew;

    public GameObject _tabContent;

    /// <summary>
    /// Awake places the frame at MAINFRM_INIT_POS (-150); OnEnable uses the sum of both values,
    /// -150 + -495 = -645.
    /// </summary>
    private float MAINFRM_INIT_POS = -150;
    private float MAINFRM_OPEN_POS = -495;

    [SerializeField] private DorteRia.CrossPromo _crossPromo;

    /// <summary>
    /// Awake runs before OnEnable and Start, so the listeners, cached components, upgrade price and
    /// grids set up here are ready when those run.
    /// </summary>
    void Awake()
    {
        Debug.LogWarning("============== UIRootLobby Awake==================");
        // Handheld devices run the lobby at 60 frames per second; the Battle button lowers this to
        // 45 before switching to the game view.
        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            Application.targetFrameRate = 60;
        }

        _sb = new StringBuilder();
        // Published before any other setup, because later steps (and other UI objects) call back
        // through GameSceneClass._gLobbyUiRoot.
        GameSceneClass._gLobbyUiRoot = this;

        if (popupCloseScreenObj != null)
        {
            // Listeners are cleared before adding so that listeners set in the inspector, or left
            // from an earlier run, do not fire twice.
            popupCloseScreenObj.GetComponent<Button>().onClick.RemoveAllListeners();
            popupCloseScreenObj.GetComponent<Button>().onClick.AddListener(() => { btnClickMaintabClose(); });
        }
        if (subPopupShadowObj != null)
        {
            subPopupShadowObj.GetComponent<Button>().onClick.RemoveAllListeners();
            subPopupShadowObj.GetComponent<Button>().onClick.AddListener(() => { btnClickSubPopupShadow(); });
        }

        if(mainFrameObj != null)
        {
            mainFrmTrm = mainFrameObj.transform.GetComponent<RectTransform>();
            mainFrmTrm.localPosition = new Vector3(MAINFRM_INIT_POS, 0, 0);
            bMainFrameHide = true;
            beforeTabId = 1;
        }

        if (tabBtnBaseObj != null)
        {
            tglBase = tabBtnBaseObj.GetComponent<Toggle>();
            tglBase.onValueChanged.RemoveAllListeners();
            tglBase.onValueChanged.AddListener((value) => { tglBaseFunc(value); });
        }
        if (tabBtnHeroObj != null)
        {
            tglHero = tabBtnHeroObj.GetComponent<Toggle>();
            tglHero.onValueChanged.RemoveAllListeners();
            // The hero and tower tabs also hide the shared sub popup before moving the frame; the
            // base, shop and item tabs leave it as it is.
            tglHero.onValueChanged.AddListener((value) => { subPopupObj.SetActive(false); tglHeroFunc(value); });
        }
        if (tabBtnTowerObj != null)
        {
            tglTower = tabBtnTowerObj.GetComponent<Toggle>();
            tglTower.onValueChanged.RemoveAllListeners();
            tglTower.onValueChanged.AddListener((value) => { subPopupObj.SetActive(false); tglTowerFunc(value); });
        }
        if (tabBtnShopObj != null)
        {
            tglShop = tabBtnShopObj.GetComponent<Toggle>();
            tglShop.onValueChanged.RemoveAllListeners();
            tglShop.onValueChanged.AddListener((value) => { tglShopFunc(value); });
        }
        if (tabBtnItemObj != null)
        {
            tglItem = tabBtnItemObj.GetComponent<Toggle>();
            tglItem.onValueChanged.RemoveAllListeners();
            tglItem.onValueChanged.AddListener((value) => { tglItemFunc(value); });
        }

        if (_myButtons != null)
        {
            for (int i = 0, maxI = _myButtons.Length; i < maxI; ++i)
            {
                if (_myButtons[i] != null)
                {
                    // Copied into a local inside the loop so each lambda captures its own button
                    // object; capturing the loop index instead would leave every listener with the
                    // final value.
                    var buttonGo = _myButtons[i].gameObject;

                    _myButtons[i].GetComponent<Button>().onClick.RemoveAllListeners();
                    _myButtons[i].GetComponent<Button>().onClick.AddListener(() => { btnClick(buttonGo); });
                }
            }

            // Sized from _myButtons, so btnNames has one entry per button and the cast
            // (eLobbyButtons)i is only meaningful while the array is no longer than the enum.
            btnNames = new eLobbyButtons[_myButtons.Length];

            for (int i = 0; i < btnNames.Length; i++)
            {
                btnNames[i] = (eLobbyButtons)i;
            }


        }

        if (_gridTowerObj != null)
        {
            towerConViewObj = _gridTowerObj.GetComponent<UIBtnConTowerView>();
        }

        if (_gridHeroObj != null)
        {
            heroConViewObj = _gridHeroObj.GetComponent<UIBtnConHeroView>();
        }

        _txtNowWave.text = string.Format("WAVE {0}", UserData._myWaveData.idx);
        // After a first return the return room label always shows wave 2; otherwise it shows the
        // unlock wave CheckWave[0], the same threshold OnEnable uses to open the room.
        if (UserData._FirstReturn > 0)
        {
            _txtReturnWave.text = "WAVE 2";
        }
        else
        {
            _txtReturnWave.text = string.Format("WAVE {0}", DBLoader.extraValDts[0].CheckWave[0]);
        }

        // Shows the tower slot buttons already earned by the saved gate level before prices and
        // grids are built.
        checkTowerSlots();

        // 초기 업그레이드 가격과 레벨표시 새로고침
        refreshUpgradePrice();

        // Runs after refreshUpgradePrice so _gateUpgradeGold is already computed when later code
        // compares gold against it.
        InitLobbyData();
        ShopSaleActive();

        GameSceneClass._gNetworkManager.Protocol_check_retention_Req();
    }

    /// <summary>
    /// Builds the hero grid, hands out at most one stage-reward hero per call, rebuilds the deck
    /// faces from saved data, builds the tower grid for owned towers, and runs the lobby-entry ad
    /// counters.
    /// </summary>
    void InitLobbyData()
    {
        Debug.Log("========== Init Set Lobby UI ");
        // createHeroInGrid skips heroes missing from _myHeroData and those that already have a
        // button, so calling this again does not add duplicates.
        createHeroInGrid(ePrefabs.Paladin);
        createHeroInGrid(ePrefabs.Hunter);
        createHeroInGrid(ePrefabs.Warrior);
        createHeroInGrid(ePrefabs.Monk);
        createHeroInGrid(ePrefabs.Archer);
        createHeroInGrid(ePrefabs.FrostMage);

        //팔라딘은 웨이브 1이상이면 받아줌

        if (UserData._myWaveData.idx >= 1 && UserData._myHeroData[ePrefabs.Paladin]._bOwned == false)
        {
            // Any saved wave index of 1 or more grants the first hero, adds it to the deck and
            // saves the deck list right away, so the reload in InitHerosUiData below still
            // contains it.
            UserData._myHeroData[ePrefabs.Paladin]._bOwned = true;
            UserData._myHeroDeckList.Add(ePrefabs.Paladin);
            PlayerPrefEx.setList<ePrefabs>("_myHeroDeckList", UserData._myHeroDeckList);

            SetHeroFaceCut(ePrefabs.Paladin.ToString(), true);
        }

        //해금된 스테이지 보고, 영웅 중 Owned False(지역 루프 돌리는 방식으로 초기화)
        for (int i = 0, maxI = UserStageData._stageDataList.Count; i < maxI; ++i)
        {
            // Stages whose reward hero field is empty give no hero and are skipped.
            if (DBLoader.GetStageData(UserStageData._stageDataList[i]._idx).StageRewardHero.Length == 0)
                continue;

            // A stage is paid out once: it is marked rewarded and saved before the hero is
            // granted, so a later call skips it even if the hero is already owned.
            if (UserStageData._stageDataList[i]._clear && !UserStageData._stageDataList[i]._rewarded)
            {
                UserStageData._stageDataList[i]._rewarded = true;
                UserStageData.SaveData();
                // The reward name is parsed into ePrefabs; Enum.Parse throws if the table holds a
                // name that is not a member of the enum.
                ePrefabs curEnumHeroName = (ePrefabs)System.Enum.Parse(typeof(ePrefabs), DBLoader.GetStageData(UserStageData._stageDataList[i]._idx).StageRewardHero);

                if (UserData._myHeroData[curEnumHeroName]._bOwned == false)
                {
                    notifyHeroGetPopup(curEnumHeroName);
                    // The deck holds at most five heroes; with five already placed the new hero is
                    // owned but stays out of the deck.
                    if (UserData._myHeroDeckList.Count < 5)
                    {
                        UserData._myHeroDeckList.Add(curEnumHeroName);
                        PlayerPrefEx.setList<ePrefabs>("_myHeroDeckList", UserData._myHeroDeckList);
                        SetHeroFaceCut(curEnumHeroName.ToString(), true);
                    }
                    // Stopping here means that if several cleared stages each grant a new hero,
                    // one is granted per lobby entry and the rest wait for later calls.
                    break; //한번에 하나씩만 받아줌
                }
            }
        }
        // Redraws every face image from the saved deck list, so it must run after the setList
        // calls above.
        InitHerosUiData();

        // Walks the enum values 1302 through 1331, skipping those not present in _myTowerData, and
        // makes a grid button for each owned one.
        for (int i = 1302; i < 1332; i++)
        {
            ePrefabs curEnumTowerName = (ePrefabs)i;

            if (UserData._myTowerData.ContainsKey(curEnumTowerName) == false)
            {
                continue;
            }

            if (UserData._myTowerData[curEnumTowerName]._bOwned == true)
            {
                createTowerInGrid(curEnumTowerName);
            }
        }

        UIRootLoading._gLoadingType = 0;
        PlaySpeedChanger.Set(1.0f);

        MGSound.instance.playBgm("BGM_Lobby");

        // Condition "1" counts lobby entries: each entry adds one, and when the count is a
        // multiple of condition_value the count resets and an interstitial is shown.
        if (Global._intstConditionDic.ContainsKey("1") == true &&
            Global._intstConditionDic["1"].is_target.Equals("Y"))
        {
            UserData._intstiData._welcomeLobbyCnt++;

            int showCntForCondi = System.Convert.ToInt32(Global._intstConditionDic["1"].ad_info.condition_value);
            // Example: with condition_value 3 the counter goes 1, 2, 3; at 3 the ad shows and the
            // counter returns to 0, so every third entry shows an ad.
            if (UserData._intstiData._welcomeLobbyCnt % showCntForCondi == 0)
            {
                UserData._intstiData._welcomeLobbyCnt = 0;
                AdNetworkManager.instance.ShowInterstitialAdByFixedTime(Global._intstConditionDic["1"].ad_info.timing_value);
            }
        }

        if (Global._intstConditionDic.ContainsKey("4") == true &&
            Global._intstConditionDic["4"].is_target.Equals("Y"))
        {

            // Condition "4" fires only when _returnCnt exactly equals condition_value, then resets
            // it to 0; this method never increments _returnCnt.
            int retentionCnt = System.Convert.ToInt32(Global._intstConditionDic["4"].ad_info.condition_value);

            if (UserData._intstiData._returnCnt == retentionCnt)
            {
                UserData._intstiData._returnCnt = 0;
                AdNetworkManager.instance.ShowInterstitialAdByFixedTime(Global._intstConditionDic["4"].ad_info.timing_value);
            }



        }

        // Shows the item tab badge if any of the gem, item or box flags is 1.
        NewItemCheck();
    }

    public void NewItemCheck()
    {
        _goNewItemIcon.SetActive(UserItemData._newGem == 1 || UserItemData._newItem == 1 || UserItemData._newBox == 1);
    }

    /// <summary>
    /// Reloads the hero deck from saved data, makes sure every hero in the enum range 1500 to 1507
    /// that has hero data also has UI data, then redraws the deck face images.
    /// </summary>
    public void InitHerosUiData()
    {
        // The in-memory list is cleared and then replaced by the saved list, so deck changes not
        // yet written through setList are lost here.
        UserData._myHeroDeckList.Clear();
        UserData._myHeroDeckList = PlayerPrefEx.getList<ePrefabs>("_myHeroDeckList");
        // .세이브된 내용 가져옴
        int i = 0;
        // Each hero needs two sprites in Global._sprDic, its own name and the name plus "Off"; a
        // missing key throws before the hero is checked.
        for (i = 1500; i < 1508; i++)
        {
            ePrefabs heroName = (ePrefabs)i;
            if (UserData._myHeroData.ContainsKey(heroName) == false)
            {
                continue;
            }

            HeroUIData newHeroUiData = new HeroUIData();
            newHeroUiData._faceSpr = new Sprite[2];
            newHeroUiData._faceSpr[0] = Global._sprDic[heroName.ToString()];
            newHeroUiData._faceSpr[1] = Global._sprDic[heroName.ToString() + "Off"];

            HeroUIData checkHero;
            // Existing UI data is kept as it is; new data is only added for heroes that have none
            // yet.
            if (UserData._myHeroUiData.TryGetValue(heroName, out checkHero) == true)
            {

            }
            else
            {
                UserData._myHeroUiData.Add(heroName, newHeroUiData);
            }
        }


        // All face images are hidden first, so slots beyond the deck size stay empty.
        for (i = 0; i < heroFaceImgObjs.Length; i++)
        {
            heroFaceImgObjs[i].gameObject.SetActive(false);
        }
        string faceCutName = string.Empty;
        // Deck entry i goes to face image i, and the object is renamed "FaceCut_" plus the hero so
        // SetHeroFaceCut can later find it by name.
        for (i = 0; i < UserData._myHeroDeckList.Count; i++)
        {
            print(": test" + i);
            faceCutName = "FaceCut_" + UserData._myHeroDeckList[i].ToString();
            heroFaceImgObjs[i].sprite = Global._sprDic[faceCutName];
            heroFaceImgObjs[i].gameObject.name = faceCutName;
            heroFaceImgObjs[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows or hides one deck face. Turning on fills the first inactive image slot; turning off
    /// hides the first image whose object name is "FaceCut_" plus the hero. If every slot is in
    /// use, or no name matches, nothing changes.
    /// </summary>
    public void SetHeroFaceCut(string eHeroName, bool bOnOff)
    {
        string faceCutName = "FaceCut_" + eHeroName;
        int i = 0;

        if (bOnOff)
        {
            for (i = 0; i < heroFaceImgObjs.Length; i++)
            {
                if (heroFaceImgObjs[i].gameObject.activeSelf == false)
                {
                    heroFaceImgObjs[i].sprite = Global._sprDic[faceCutName];
                    heroFaceImgObjs[i].gameObject.name = faceCutName;

                    heroFaceImgObjs[i].gameObject.SetActive(true);

                    break;
                }
            }
        }
        else    //off
        {
            for (i = 0; i < heroFaceImgObjs.Length; i++)
            {
                if (heroFaceImgObjs[i].gameObject.name.Equals(faceCutName))
                {
                    heroFaceImgObjs[i].gameObject.SetActive(false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Only hides the sale icon when the table sets ShopActive to 0; any other value leaves the
    /// icon in the state set in the scene.
    /// </summary>
    void ShopSaleActive()
    {
        if (DBLoader.extraValDts[0].ShopActive == 0)
        {
            _goSaleIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Waits one frame before showing the policy popup, so it opens after the rest of Start has
    /// finished.
    /// </summary>
    IEnumerator CheckPolicyPopup()
    {
        yield return null;

        GameSceneClass._gUIPolicyPopup.Show();
    }

    /// <summary>
    /// Runs after Awake and the first OnEnable, and sets up tab locks, badges and mode buttons that
    /// depend on saved progress.
    /// </summary>
    void Start()
    {
        // The wave test panel with the currency test buttons appears only when the version table's
        // BuildType is "TEST".
        if (DBLoader.gameVersionDts[0].BuildType.Equals("TEST"))
        {
            _waveTestObj.SetActive(true);
        }

        // Uses the _gateUpgradeGold value computed in Awake to colour the gate upgrade button.
        CheckMinon();
        // checkTabOpen locks tabs from the tutorial flags first; checkTutorialByWave then unlocks
        // tabs the current or best wave allows, so this order must be kept.
        checkTabOpen();

        GameSceneClass._gTopBarUiRoot._topSubOption.SetActive(true);

        NewTowerCheck();

        // The first reward popup shows only while _FirstReward is 0.
        _firstRewardPopupObj.SetActive(UserData._FirstReward == 0);
        checkTutorialByWave();

        _txtIfWave.text = string.Format("WAVE {0}", UserStageData._ifIdx);

        // With champion mode open the lock is hidden; otherwise the new badge shows only when the
        // icon flag is 0 and the lock object is already inactive.
        if (UserData._bChampModeOpen == 1)
        {
            _btnChampLock.SetActive(false);
        }
        else
        {
            if (UserStageData._champNewIcon == 0 && _btnChampLock.activeSelf == false)
            {
                _btnChampNew.SetActive(true);
            }   
            else
            {
                _btnChampNew.SetActive(false);
            }
        }
        


        // The champion lock label fills the localized "UI_Stage_09" format with the unlock wave
        // CheckWave[1].
        _txtChamplock.text = string.Format(Global.getText("UI_Stage_09"), DBLoader.extraValDts[0].CheckWave[1]);

        // Both talent badges show whenever any talent points are unspent.
        if (UserData._talPoint != 0)
        {
            _goNewTalIcon.SetActive(true);
            _goTabTalNew.SetActive(true);
        }
        else
        {
            _goNewTalIcon.SetActive(false);
            _goTabTalNew.SetActive(false);
        }

        // Makes the shared black panel fully transparent (alpha 0) when the game UI root exists.
        if (GameSceneClass._gUiRoot != null)
        {
            GameSceneClass._gUiRoot._blackPannel.color = new Color(0f, 0f, 0f, 0f);
        }

        StartCoroutine(CheckPolicyPopup());
        CheckCrossPromo();
        
        MGPurchaser.instance.InitializePurchasing();
    }

    /// <summary>
    /// Turns both new tower badges off, then on only if the tower build UI exists and reports a new
    /// tower.
    /// </summary>
    public void NewTowerCheck()
    {
        NewTowerIconActive(false);

        if (GameSceneClass._gUIBuildTower != null)
        {
            if (GameSceneClass._gUIBuildTower.NewTowerCheck() == true)
            {
                NewTowerIconActive(true);
            }
            else
            {
                NewTowerIconActive(false);
            }
        }
    }

    public void NewTowerIconActive(bool active)
    {
        _goNewTowerBuild1.SetActive(active);
        _goNewTowerBuild2.SetActive(active);
    }

    /// <summary>
    /// Runs every time the lobby becomes active, including returns from the game view: it sets the
    /// game mode, opens the main frame and re-checks the return room, ad popup and reward events.
    /// </summary>
    void OnEnable()
    {
        Global._nowGameMode = eNowGameMode.GateLobby;
        bMainFrameHide = false;
        // Places the frame at -645 with bMainFrameHide false, which differs from the -150 that
        // Awake sets.
        mainFrmTrm.localPosition = new Vector3(MAINFRM_INIT_POS + MAINFRM_OPEN_POS, 0, 0);
        Debug.LogWarning("로비 메인프레임 X : " + mainFrmTrm.localPosition.x);

        popupCloseScreenObj.SetActive(true);

        // The return room opens when the wave is above 1 and either reaches CheckWave[0] or a
        // first return was already made; the same test guards the Return button in btnClickType.
        if (UserData._myWaveData.idx > 1)
        {
            if (UserData._myWaveData.idx >= DBLoader.extraValDts[0].CheckWave[0] || UserData._FirstReturn > 0)
            {
                _goReturnLock.SetActive(false);
                _returnLockBtn.SetActive(false);
                _goReturnParicle.SetActive(true);
                _myButtons[(int)eLobbyButtons.Return].interactable = true;
            }
        }

        // The ads popup opens when playCount is a positive even number. Example: the Battle button
        // increments playCount, so it opens on returning after the 2nd, 4th, 6th game and so on.
        if (UserData._myAutoBalData.playCount > 0 && (UserData._myAutoBalData.playCount % 2) == 0)
        {
            print("========================== UserData._myAutoBalData.playCount : " + UserData._myAutoBalData.playCount);
            _adsPopupObj.gameObject.SetActive(true);
        }

        // Subscribed here and removed in OnDisable, so each enable adds exactly one handler and a
        // disabled lobby receives no prize events.
        NiobiumStudios.TimedRewards.onClaimPrize += OnClaimPrizeTimedRewards;
        Util.CallStopAllCoroutine(this);
    }

    

    private void OnDisable()
    {
        NiobiumStudios.TimedRewards.onClaimPrize -= OnClaimPrizeTimedRewards;
    }

    //로비 상단 버튼
    public void tglBaseFunc(bool value)
    {
        // Toggle events fire on both on and off; only the on event moves the frame. Tab ids are 1
        // base, 2 hero, 3 tower, 4 shop, 5 item.
        if (value)
            moveMainFrameUi(1);
    }

    public void tglHeroFunc(bool value)
    {
        if (value)
            moveMainFrameUi(2);
    }

    public void tglTowerFunc(bool value)
    {
        if (value)
            moveMainFrameUi(3);
    }

    public void tglShopFunc(bool value)
    {
        if (value)
            moveMainFrameUi(4);
    }

    public void tglItemFunc(bool value)
    {
        // The item badge is cleared on every value change, including the off event.
        _goNewItemIcon.SetActive(false);
        if (value)
            moveMainFrameUi(5);
    }

    public void heroTabTglOn()
    {
        tglHero.isOn = true;
    }

    /// <summary>
    /// Flips the tower toggle, so calling it twice returns it to its first state.
    /// </summary>
    public void towerTabTglOn()
    {
        if (tglTower.isOn)
        {
            tglTower.isOn = false;
        }
        else
        {
            tglTower.isOn = true;
        }
    }

    /// <summary>
    /// Plays the click sound, then either only switches tabs or toggles the frame. Example: frame
    /// open (bMainFrameHide false) on tab 2, press tab 3: beforeTabId becomes 3 and the frame
    /// stays. Press tab 3 again: ids match, so setAniMainFrmUi(true) slides the frame away.
    /// </summary>
    void moveMainFrameUi(int tabId)
    {
        MGSound._instance.playEff("fx_click_02", 1f);

        // A different tab while the frame is shown just records the new tab; the tab content
        // changes elsewhere and the frame does not move.
        if (beforeTabId != tabId && bMainFrameHide == false)
        {
            beforeTabId = tabId;
            return;
        }

        beforeTabId = tabId;

        // Same tab, or frame away: the frame slides in when bMainFrameHide is true and out
        // otherwise, with the close screen shown only while the frame is in.
        if (bMainFrameHide == true)
        {
            setAniMainFrmUi(false);

            popupCloseScreenObj.SetActive(true);
            GameSceneClass._gTopBarUiRoot.OffMoreBtn();
        }
        else
        {
            setAniMainFrmUi(true);

            popupCloseScreenObj.SetActive(false);
            GameSceneClass._gTopBarUiRoot.OffMoreBtn();
        }

    }

    /// <summary>
    /// true slides the frame to x = 490 and sets bMainFrameHide; false slides it to x = -5 and
    /// clears it. Both hide the sub popup.
    /// </summary>
    public void setAniMainFrmUi(bool bInOut)
    {
        float gapA = 490f;
        float gapB = -5f;

        // Text colours of the active board are refreshed before the frame starts to move.
        RefreshBoardTextColor();

        if (bInOut == true)
        {
            subPopupObj.SetActive(false);
            popupCloseScreenObj.SetActive(false);
            // A 0.1 second DOTween move; bMainFrameHide is updated at the end of this method while
            // the tween is still running, so the logged position is the value before the move.
            mainFrmTrm.DOLocalMoveX(gapA, 0.1f).SetEase(Ease.OutFlash);

        }
        else
        {
            subPopupObj.SetActive(false);
            popupCloseScreenObj.SetActive(true);
            mainFrmTrm.DOLocalMoveX(gapB, 0.1f).SetEase(Ease.InFlash);

        }
        Debug.LogWarning("로비 메인프레임 X : " + mainFrmTrm.localPosition.x);
        bMainFrameHide = bInOut;
    }

    /// <summary>
    /// Performs the action for one lobby button type; btnClick calls it with the type mapped from
    /// the clicked button's index.
    /// </summary>
    public void btnClickType(eLobbyButtons btnType)
    {
        switch (btnType)
        {
            case eLobbyButtons.Battle:
                // Before leaving the lobby, handheld frame rate drops to 45, the game's reward
                // counters and selected stage are cleared, and the top bar switches to game
                // currencies.
                if (SystemInfo.deviceType == DeviceType.Handheld)
                {
                    Application.targetFrameRate = 45;
                }
                GameSceneClass._gMGGame._gStageManager._rewardGoldTemp = 0;
                GameSceneClass._gMGGame._gStageManager._victoryRewardJewel = 0;
                GameSceneClass._gTopBarUiRoot.initTopBarGameStart(); //게임 재화 보여주기
                // playCount drives the ads popup check in OnEnable on the next return to the
                // lobby.
                UserData._myAutoBalData.playCount++;
                UserData._myAutoBalData.adsCount++;
                UserData._rewardExp = 0;
                UserStageData._selectStage = null;

                // Hides the lobby UI and shows the game view before the wave starts.
                MGScene.instance.changeUiGo(eSceneName.Game); //로비 씬 Hide ,  이 프로젝트 GS_GameView

                GameSceneClass._gMGGame._gStageManager.startWave();
                GameSceneClass._gGameUiRoot.ResetStorageMaxPopup();
                GameSceneClass._gTopBarUiRoot._topSubOption.SetActive(false);
                MGSound._instance.playEff("fx_click_02", 1f);
                break;
            // Does nothing unless the same unlock rule as in OnEnable holds.
            case eLobbyButtons.Return:
                if (UserData._myWaveData.idx > 1)
                {
                    if (UserData._myWaveData.idx >= DBLoader.extraValDts[0].CheckWave[0] || UserData._FirstReturn > 0)
                    {
                        _returnPopupObj.SetActive(true);
                    }
                }

                break;
            case eLobbyButtons.UpgradeGate:
                {
                    // Gate upgrade cost = round(CostFirst + CostIncrease * UG_A * (lvRev^2 / UG_B
                    // + lvRev)), with lvRev = GateLevel / 10 in integer division, so the price
                    // only changes every ten levels.
                    int initGold = DBLoader.upgradeDts[0].CostFirst;
                    int incSum = DBLoader.upgradeDts[0].CostIncrease;
                    float valA = DBLoader.rewardDts[0].UpgradeVal[0]; //UG_A
                    int lvRev = UserData._GateLevel / 10;
                    float valB = DBLoader.rewardDts[0].UpgradeVal[1]; //UG_B

                    // Example: CostFirst 100, CostIncrease 10, UG_A 1.5, UG_B 4, level 25: lvRev =
                    // 2, 4 / 4 + 2 = 3, 10 * 1.5 * 3 = 45, cost 145. Levels 0 to 9 give lvRev 0
                    // and cost CostFirst.
                    _gateUpgradeGold = (int)System.Math.Round((float)(initGold + (incSum * valA) * ((lvRev * lvRev) / valB + lvRev)));
                    // With too little gold nothing happens; refreshUpgradePrice and CheckMinon
                    // have already shown the price in red.
                    if (UserData._myRealGold >= _gateUpgradeGold)
                    {
                        // Counts single upgrades in a row; OnCallBackEnd resets it to 0.
                        _castleBtnCnt++;
                        GameSceneClass._gUiCurrency.UpdateGold(-_gateUpgradeGold, true);
                        UserData._GateLevel += 1;
                        int maxLv = UserData._GateLevel;
                        // The base animation name stops at 45: level 52 still plays "Base_45"
                        // while the level itself keeps rising.
                        if (maxLv >= 45)
                            maxLv = 45;

                        _sb.Remove(0, _sb.Length);
                        _sb.AppendFormat("Base_{0}", maxLv);
                        GameSceneClass._gMGGame._gStageManager.getBaseDecoEntity().changeAnimationWithBase(_sb.ToString());

                        // The base entity is re-initialized at the new level and enhancement, and
                        // its current HP set to full; the castle max HP and the HP label follow
                        // from it.
                        CONCharacter bossEn = (CONBoss)GameSceneClass._gMGGame._gStageManager._baseEn[0];
                        bossEn.initChar(UserData._GateLevel);
                        bossEn._myCharDt.initEnhanceHp(UserData._myGateData.enhanceLv);
                        bossEn._myCurHP = bossEn._myCharDt.getHP();
                        GamePlayData._castleMaxHp = bossEn._myCurHP;
                        _gateHpText.text = Util.GetNumberByKMBT(GamePlayData._castleMaxHp);
                        // A new gate level can open more tower slot buttons.
                        checkTowerSlots();

                        refreshUpgradePrice();

                        // Only the gate level is saved here; the gold change is passed to
                        // UpdateGold.
                        PlayerPrefEx.setInt("_GateLevel", UserData._GateLevel);

                        MGSound.instance.playEff("effect_etc_coin");
                    }

                    break;
                }
            // Gate enhancement spends enhance stones, and its cost uses the same formula shape as
            // the gate upgrade with UD_A, UD_B, UG_C and UG_D, over the enhancement level.
            case eLobbyButtons.GateEnhance:
                {
                    int initGold = DBLoader.rewardDts[0].EhnValA[0]; //UD_A;
                    int incSum = DBLoader.rewardDts[0].EhnValB[0]; //UD_B;
                    float valA = DBLoader.rewardDts[0].UpgradeVal[2]; //UG_C
                    int lvRev = UserData._myGateData.enhanceLv / 10;
                    float valB = DBLoader.rewardDts[0].UpgradeVal[3]; //UG_D

                    // The cost is then raised by the lab building: cost = ceil(base * (1 +
                    // upgradeCount * UpgradeVal)). Example: base 145, count 2, UpgradeVal 0.05
                    // gives 145 * 1.1 = 159.5, so 160 stones.
                    double HpVal = (int)System.Math.Round((float)(initGold + (incSum * valA) * ((lvRev * lvRev) / valB + lvRev)));

                    // 지하실 : 강화 재료 획득량 증가(강화연구소 지표)
                    double needHpVal_realCost = System.Math.Ceiling(HpVal * (1f + UserTownData.GetUpgradeCnt("bldg_lab_05")
 * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

                    // This check and its cost must match refreshUpdateCastle, which shows the same
                    // figure on the button.
                    if (UserData._myRealEnhanceStone >= needHpVal_realCost)
                    {
                       
                        // The level rises before the cost is paid and the HP rebuilt, so
                        // initEnhanceHp receives the new level.
                        UserData._myGateData.enhanceLv += 1;
                        GameSceneClass._gUiCurrency.UpdateEnhanceStone(-needHpVal_realCost, true);

                        UserData._myGateData.enhanceNeedNum = enhanceNeedNum;
                        CONCharacter bossEn = (CONCharacter)GameSceneClass._gMGGame._gStageManager._baseEn[0];
                        bossEn._myCharDt.initEnhanceHp(UserData._myGateData.enhanceLv);
                        bossEn._myCurHP = bossEn._myCharDt.getHP();
                        GamePlayData._castleMaxHp = bossEn._myCurHP;
                        _gateHpText.text = Util.GetNumberByKMBT(GamePlayData._castleMaxHp);
                        refreshUpgradePrice();

                        // The whole gate data object is saved, including the new enhancement
                        // level.
                        PlayerPrefEx.setClass<GateData>("_myGateData", UserData._myGateData);

                        MGSound._instance.playEff("gt_sfx_main_levelup");
                    }


                    break;
                }

            case eLobbyButtons.UpgradeBowman:
                break;
            // Opens the tower build UI and closes both detail popups and the sub popup so they do
            // not cover it.
            case eLobbyButtons.TowerBuild:
                GameSceneClass._gUIBuildTower.Init();
                GameSceneClass._gLobbyUiRoot.heroDetailPopupObj.SetActive(false);
                GameSceneClass._gLobbyUiRoot.towerDetailPopupObj.SetActive(false);
                subPopupObj.SetActive(false);
                break;
            // Sorts with the current mode, then moves to the next of three modes, 0, 1, 2,
            // wrapping back to 0.
            case eLobbyButtons.TowerSort:
                towerConViewObj.sortTowerListByEquip();

                towerConViewObj._sortMode += 1;

                if (towerConViewObj._sortMode > 2)
                    towerConViewObj._sortMode = 0;

                MGSound._instance.playEff("fx_click_02", 1f);
                break;
            case eLobbyButtons.TowerRemove:
                _towerRemovePopupObj.SetActive(true);
                MGSound._instance.playEff("fx_click_02", 1f);
                break;
            case eLobbyButtons.TowerPickClose:
                backToTheMainTab();
                break;
            // Each pick button equips the picked tower into its fixed slot, 0 to 5.
            case eLobbyButtons.PickTop1:
                equipTower(0);
                break;
            case eLobbyButtons.PickBottom1:
                equipTower(1);
                break;
            case eLobbyButtons.PickTop2:
                equipTower(2);
                break;
            case eLobbyButtons.PickBottom2:
                equipTower(3);
                break;
            case eLobbyButtons.PickTop3:
                equipTower(4);
                break;
            case eLobbyButtons.PickBottom3:
                equipTower(5);
                break;
            // Turns the base tab on, and if the frame is away also sends tab 4 through
            // tglShopFunc, so the frame toggles and slides in.
            case eLobbyButtons.PickGate:
                tglBase.isOn = true;
                if (GameSceneClass._gLobbyUiRoot.bMainFrameHide)
                    GameSceneClass._gLobbyUiRoot.tglShopFunc(true);

                break;
        }
    }

    /// <summary>
    /// Compares the clicked object with each button and runs the matching type; a button listed
    /// twice would run its action once per entry.
    /// </summary>
    void btnClick(GameObject inGo)
    {
        for (int i = 0; i < _myButtons.Length; i++)
        {
            if (inGo == _myButtons[i].gameObject)
            {
                btnClickType(btnNames[i]);
            }
        }
    }

    /// <summary>
    /// Creates one hero button in the hero grid and sets the hero's level-up cost. Heroes without
    /// data, the Priest, and heroes that already have a child of that name are skipped.
    /// </summary>
    void createHeroInGrid(ePrefabs eHeroKind )
    {
        int upgSum = DBLoader.upgradeDts[5].CostFirst;
        int incSum = DBLoader.upgradeDts[5].CostIncrease;

        if (UserData._myHeroData.ContainsKey(eHeroKind) == false)
        {
            return;
        }

        if (eHeroKind.Equals(ePrefabs.Priest))
            return;

        if (_gridHeroObj.transform.Find(eHeroKind.ToString()) == null)
        {
            int myLv = UserData._myHeroData[eHeroKind]._myLv;
            // Level-up cost grows linearly: CostFirst + (level - 1) * CostIncrease. Example: first
            // 100, increase 20, level 3 gives 140.
            UserData._myHeroData[eHeroKind]._levelUpCost = upgSum + ((myLv - 1) * incSum);

            GameObject heroButtonGO = Instantiate(Global._prefabDic[ePrefabs.NewHeroUx]);
            heroButtonGO.name = eHeroKind.ToString();
            heroButtonGO.transform.SetParent(_gridHeroObj.transform, false);
            heroButtonGO.GetComponent<UIShowHeroBtn>().InitHeroData(eHeroKind);
            _heroBtnList.Add(heroButtonGO.GetComponent<UIShowHeroBtn>());
        }
    }

    /// <summary>
    /// Creates a tower button with the same linear cost from upgradeDts[6]; there is no duplicate
    /// check, so each call adds a new button.
    /// </summary>
    void createTowerInGrid(ePrefabs eTowerKind)
    {
        int upgSum = DBLoader.upgradeDts[6].CostFirst;
        int incSum = DBLoader.upgradeDts[6].CostIncrease;

        int myLv = UserData._myTowerData[eTowerKind]._myLv;
        UserData._myTowerData[eTowerKind]._upgradeCost = upgSum + ((myLv - 1) * incSum);

        GameObject towerButtonGO = Instantiate(Global._prefabDic[ePrefabs.NewTowerUx]);
        towerButtonGO.name = eTowerKind.ToString();
        towerButtonGO.transform.SetParent(_gridTowerObj.transform, false);
        towerButtonGO.GetComponent<UIShowTowerBtn>().InitTowerData(eTowerKind);
    }

    /// <summary>
    /// Marks the tower owned with a count of 1, adds its button, resizes and relays the scroll
    /// grid, then saves all tower data.
    /// </summary>
    public void buildTower(ePrefabs tower)
    {
        UserData._myTowerData[tower]._bOwned = true; //타워 보유 획득
        UserData._myTowerData[tower]._obtainNum = 1; //타워 보유개수 1개
        createTowerInGrid(tower);

        towerConViewObj.initTowerView(); //Scroll View Size조절
        towerConViewObj.updateTowerGrid(); //Scroll뷰 안에 있는 GO , Grid Component

        PlayerPrefEx.setDic<ePrefabs, TowerData>("_myTowerData", UserData._myTowerData);
    }

    /// <summary>
    /// Equips the picked tower (UICursorData._pickTowerName) into slot 0 to 5. If the equip shadow
    /// is not showing, no tower is being picked, so it only opens the tower tab and brings the
    /// frame in.
    /// </summary>
    void equipTower(int slotNum)
    {
        if (_towerEquipShadowObj.activeSelf == false)
        {
            tglTower.isOn = true;
            if (bMainFrameHide)
            {
                setAniMainFrmUi(false);
                popupCloseScreenObj.SetActive(true);
            }

            return;
        }

        // A tower already in the slot is unequipped first: its deck number goes to 0, its entity
        // is deactivated and the slot is cleared.
        ePrefabs equipedTower = UserData._myTowerDeckList[slotNum];
        if (!equipedTower.Equals(ePrefabs.None))
        {
            ePrefabs removeTower = UserData._myTowerDeckList[slotNum];
            UserData._myTowerData[removeTower]._myDeckNum = 0;

            towerConViewObj.refreshDeckCheckUi();

            UserData._myTowerDeckList[slotNum] = ePrefabs.None;
            GameSceneClass._gMGGame._gStageManager._equipTowerEn[slotNum].setActive(false);
        }
        CONEntity towerEntity = null;
        // A new team entity is created for the picked tower and initialized with its saved level,
        // enhancement and two reinforcement levels.
        towerEntity = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(UICursorData._pickTowerName, eTeam.Team1);

        TowerData curData = UserData._myTowerData[UICursorData._pickTowerName];
        ((CONCharacter)towerEntity).initTower(curData._myLv, curData._enhanceLv, curData._reinforce1Lv, curData._reinforce2Lv);

        float trueWidth = Environments._genPos1 + 10f;
        float gapZ = 11;
        // Each slot has fixed world coordinates at depth 11, three columns with a top and a bottom
        // row; the slot value must be one of these six or the entity keeps its spawn position.
        switch ((eTowerSlot)slotNum)
        {
            case eTowerSlot.Top1:
                towerEntity._myTransform.position = new Vector3(-2.26f, 7.35f, gapZ);
                break;
            case eTowerSlot.Bottom1:
                towerEntity._myTransform.position = new Vector3(-2.24f, 0.73f, gapZ);
                break;
            case eTowerSlot.Top2:
                towerEntity._myTransform.position = new Vector3(3.28f, 7.35f, gapZ);
                break;
            case eTowerSlot.Bottom2:
                towerEntity._myTransform.position = new Vector3(3.36f, 0.73f, gapZ);
                break;
            case eTowerSlot.Top3:
                towerEntity._myTransform.position = new Vector3(8.79f, 7.35f, gapZ);
                break;
            case eTowerSlot.Bottom3:
                towerEntity._myTransform.position = new Vector3(8.79f, 0.73f, gapZ);
                break;
        }
        GameSceneClass._gMGGame._gStageManager._equipTowerEn[slotNum] = towerEntity;

        UserData._myTowerDeckList[slotNum] = UICursorData._pickTowerName;

        // The deck number is stored 1-based (slot + 1), so 0 means not equipped; removeTower
        // subtracts 1 to get back the slot.
        UserData._myTowerData[UICursorData._pickTowerName]._myDeckNum = slotNum + 1;
        PlayerPrefEx.setDic<ePrefabs, TowerData>("_myTowerData", UserData._myTowerData);
        PlayerPrefEx.setList<ePrefabs>("_myTowerDeckList", UserData._myTowerDeckList);

        towerConViewObj.updateTowerGrid();

        // Closes the equip mode and returns to the tower tab.
        backToTheMainTab();
    }

    /// <summary>
    /// Unequips the picked tower from its slot. It relies on _myDeckNum holding the 1-based slot
    /// that equipTower stored.
    /// </summary>
    public void removeTower()
    {
        TowerData towerData = UserData._myTowerData[UICursorData._pickTowerName];
        Debug.Log(string.Format("{0},{1}", UICursorData._pickTowerName, towerData._myDeckNum));

        // Example: a tower equipped in slot 2 has _myDeckNum 3, so index 3 - 1 = 2 is cleared in
        // both the deck list and the entity array.
        UserData._myTowerDeckList[towerData._myDeckNum - 1] = ePrefabs.None;
        GameSceneClass._gMGGame._gStageManager._equipTowerEn[towerData._myDeckNum - 1].setActive(false);
        towerData._myDeckNum = 0;

        UserData._myTowerData[UICursorData._pickTowerName]._myDeckNum = 0;

        PlayerPrefEx.setDic<ePrefabs, TowerData>("_myTowerData", UserData._myTowerData);
        PlayerPrefEx.setList<ePrefabs>("_myTowerDeckList", UserData._myTowerDeckList);
        towerConViewObj.updateTowerGrid();
    }

    /// <summary>
    /// Enters tower equip mode: slides the frame away, shows the shadow and plays the picked
    /// tower's Spine skeleton looping its "Attack" animation.
    /// </summary>
    public void btnClickBackShadowWindow()
    {
        setAniMainFrmUi(true);

        _towerEquipShadowObj.SetActive(true);

        _pickTowerImg.skeletonDataAsset = Global._SSdDic[UICursorData._pickTowerName.ToString()];
        _pickTowerImg.startingAnimation = "Attack";
        _pickTowerImg.startingLoop = true;
        _pickTowerImg.Initialize(true);

        _clickBtnGroup1.SetActive(false);
        // Sibling index 3 places the frame earlier in the draw order; backToTheMainTab moves it
        // back to index 9.
        mainFrameObj.transform.SetSiblingIndex(3);
    }

    /// <summary>
    /// Leaves equip mode. Since the frame is away while picking, moveMainFrameUi(3) slides it back
    /// in on the tower tab.
    /// </summary>
    public void backToTheMainTab()
    {
        _towerEquipShadowObj.SetActive(false);


        moveMainFrameUi(3);

        _clickBtnGroup1.SetActive(true);


        GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
        // The top bar is moved to last sibling so it draws above the frame again.
        mainFrameObj.transform.SetSiblingIndex(9);
    }

    /// <summary>
    /// The close screen replays the last tab, so moveMainFrameUi sees matching ids and toggles the
    /// frame away; the item storage popup is closed as well.
    /// </summary>
    void btnClickMaintabClose()
    {
        moveMainFrameUi(beforeTabId);

        if(GameSceneClass._gUIItemBoard != null)
        {
            GameSceneClass._gUIItemBoard.StoragePopupActive(false);
        }
    }

    /// <summary>
    /// Closes both detail popups and the sub popup, and brings the top bar back to the front.
    /// </summary>
    void btnClickSubPopupShadow()
    {
        GameSceneClass._gLobbyUiRoot.heroDetailPopupObj.SetActive(false);
        GameSceneClass._gLobbyUiRoot.towerDetailPopupObj.SetActive(false);
        GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
        subPopupObj.SetActive(false);

        GameSceneClass._gTopBarUiRoot.OffMoreBtn();
    }

    public void btnClickPost()
    {
        if (GameSceneClass._gUIPostPopup != null)
        {
            GameSceneClass._gUIPostPopup.Init();
        }
    }

    //texts of eLobbyBoard : CastleBoard, HeroBoard, TowerBoard
    public void RefreshBoardTextColor()
    {
        // When the lobby object is inactive only a log line is printed and no board is refreshed.
        if (GameSceneClass._gLobbyUiRoot.gameObject.activeSelf == false)
        {
            print("RefreshBoardTextColor(); 오류:_gLobbyUiRoot 액티브 꺼져있음");
            return;
        }


        // Only the first active board is refreshed; later boards are not checked.
        for (int i = 0; i < _lobbyBoards.Length; i++)
        {
            if (_lobbyBoards[i].gameObject.activeSelf == true)
            {
                _lobbyBoards[i].RefreshTextColor();
                break;
            }
        }
    }

    #region 튜토리얼 부분
    /// <summary>
    /// Sets the lock labels and unlocks tabs from wave progress, and starts a tab tutorial when the
    /// current wave equals its threshold and the tutorial has not run. CheckWave indices: 2 tower,
    /// 3 item, 4 shop, 5 town.
    /// </summary>
    private void checkTutorialByWave()
    {
        bool bTutorial = false;

        _txtLockItem.text = string.Format(Global.getText("UI_Stage_09"), DBLoader.extraValDts[0].CheckWave[3]);
        _txtLockShop.text = string.Format(Global.getText("UI_Stage_09"), DBLoader.extraValDts[0].CheckWave[4]);
        _txtLockTower.text = string.Format(Global.getText("UI_Stage_09"), DBLoader.extraValDts[0].CheckWave[2]);

        int myWave = UserData._myWaveData.idx;
        Debug.LogWarning("======checkTutorialByWave ======== " + myWave
            + "," + DBLoader.extraValDts[0].CheckWave[5]);

        // ++++++++++++++++++ 타워 탭 튜토리얼 체크 ++++++++++++++++++++ //
        if (UserData._myWaveData._myBestWaveIdx >= DBLoader.extraValDts[0].CheckWave[2])
        {
            // The tower tab unlocks from the best wave ever reached, so falling back to a lower
            // wave does not relock it.
            _tabLockTowerObj.SetActive(false);
            tglTower.interactable = true;
        }
        //Tower				

        if (myWave == DBLoader.extraValDts[0].CheckWave[2] && UserData._towerTutorial == 0)
        {
            // The tower tutorial starts only on the exact threshold wave while _towerTutorial is
            // 0; its prefab is parented to the UI root at the origin with unit scale.
            _tabLockTowerObj.SetActive(false);
            tglTower.interactable = true;
            bTutorial = true;
            GameObject towerTutorialGo = Instantiate(Global._prefabDic[ePrefabs.UITowerTutorial]);
            Transform towerTutorialTrm = towerTutorialGo.transform;
            towerTutorialTrm.SetParent(MGScene.instance._uiRootTransform, false);
            towerTutorialTrm.localPosition = Vector3.zero;
            towerTutorialTrm.localScale = new Vector3(1, 1, 1);

        }

        // ++++++++++++++++++ 강화 아이템 탭 튜토리얼 체크 ++++++++++++++++++++ //
        if (UserData._myWaveData._myBestWaveIdx >= DBLoader.extraValDts[0].CheckWave[3])
        {

            // The item tab, like the tower tab, unlocks from the best wave reached.
            _tabLockItemObj.SetActive(false);
            tglItem.interactable = true;
        }

        if (myWave == DBLoader.extraValDts[0].CheckWave[3] && UserItemData._tutorialStep == 0)
        {
            _tabLockItemObj.SetActive(false);
            tglItem.interactable = true;
            _goNewItemIcon.SetActive(true);
            // The box badge flag is saved so NewItemCheck keeps the badge on after the tutorial.
            UserItemData._newBox = 1;
            UserItemData.SaveData();
            GameObject itemTutorialGo = Instantiate(Global._prefabDic[ePrefabs.UIItemTutorial]);
            Transform itemTutorialTrm = itemTutorialGo.transform;
            itemTutorialTrm.SetParent(MGScene.instance._uiRootTransform, false);
            itemTutorialTrm.localPosition = Vector3.zero;
            itemTutorialTrm.localScale = new Vector3(1, 1, 1);
            bTutorial = true;
        }

        // ++++++++++++++++++ 상점 탭 튜토리얼 체크 ++++++++++++++++++++ //
        if (myWave >= DBLoader.extraValDts[0].CheckWave[4])
        {
            // The shop tab, unlike the tower and item tabs, unlocks from the current wave.
            tglShop.interactable = true;
            _tabLockShopObj.SetActive(false);
        }

        // The town tutorial starts at or past CheckWave[5], but only while the town has never been
        // opened.
        if (myWave == DBLoader.extraValDts[0].CheckWave[5] || UserData._myWaveData.idx >= DBLoader.extraValDts[0].CheckWave[5])
        {

            if (UserData._TownOpen == 0)
            {
                townTutorial();
                tglTower.interactable = true;
            }
        }


        // When a tutorial starts, the ads popup that OnEnable may have opened is closed so it does
        // not cover the tutorial.
        if (bTutorial)
        {
            _adsPopupObj.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Reuses the registered map tutorial when one exists; otherwise instantiates the prefab under
    /// the UI root at the origin with unit scale and initializes it with the type.
    /// </summary>
    public void createMapTutorial(eMapTutorial type)
    {

        if (GameSceneClass._gUIMapTutorial != null)
        {
            GameSceneClass._gUIMapTutorial.Init(type);
        }
        else
        {
            GameObject notifyGo = Instantiate(Global._prefabDic[ePrefabs.UIMapTutorial]);
            Transform notiTrm = notifyGo.transform;
            notiTrm.SetParent(MGScene.instance._uiRootTransform, false);
            notiTrm.localPosition = Vector3.zero;
            notiTrm.localScale = new Vector3(1, 1, 1);
            UIMapTutorial _gNotifyPopup = notiTrm.GetComponent<UIMapTutorial>();
            _gNotifyPopup.Init(type);
        }
    }


    /// <summary>
    /// Shows the town label and hides its lock for _TownOpen 0, 1 and 2; state 0 starts the town
    /// tutorial at step 0, state 1 at step 3, and state 2 starts no tutorial.
    /// </summary>
    void townTutorial()
    {

        if (UserData._TownOpen <= 1)
        {
            GameSceneClass._gTownSubUi._townText.SetActive(true);
            GameSceneClass._gTownSubUi._townLock.SetActive(false);

            if (UserData._TownOpen == 1)
            {
                GameSceneClass._gTownUiRoot.InitTutorial(3);
            }
            else
            {
                GameSceneClass._gTownUiRoot.InitTutorial(0);
            }
        }
        else if (UserData._TownOpen == 2)
        {
            GameSceneClass._gTownSubUi._townText.SetActive(true);
            GameSceneClass._gTownSubUi._townLock.SetActive(false);
        }

    }

    /// <summary>
    /// Sets the base lock state of the tabs from tutorial flags: hero always open, shop and item
    /// open only once the item tutorial step is nonzero, tower only once its tutorial flag is set.
    /// checkTutorialByWave may then unlock more.
    /// </summary>
    void checkTabOpen()
    {
        tglHero.interactable = true;
        _tabLockHeroObj.SetActive(false);
        _goReturnLock.SetActive(false);
        _tabLockShopObj.SetActive(UserItemData._tutorialStep == 0);
        tglShop.interactable = UserItemData._tutorialStep != 0;
        _tabLockTowerObj.SetActive(UserData._towerTutorial == 0);
        tglTower.interactable = UserData._towerTutorial != 0;
        tglItem.interactable = UserItemData._tutorialStep != 0;
        _tabLockItemObj.SetActive(UserItemData._tutorialStep == 0);

        // A town that is already fully open shows its label with the lock hidden.
        if (UserData._TownOpen == 2)
        {
            GameSceneClass._gTownSubUi._townText.SetActive(true);
            GameSceneClass._gTownSubUi._townLock.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Colours the gate upgrade button gray with red text when gold is below _gateUpgradeGold,
    /// green with white text otherwise, and re-checks minion locks only while the first board is
    /// active.
    /// </summary>
    public void CheckMinon() {
        if (UserData._myRealGold < _gateUpgradeGold)
        {
            _myButtons[(int)eLobbyButtons.UpgradeGate].image.sprite = MGRes.instance._grayBtn;
            _upgradeGateText.color = Color.red;
        }
        else
        {

            _upgradeGateText.color = Color.white;
            _myButtons[(int)eLobbyButtons.UpgradeGate].image.sprite = MGRes.instance._greenBtn;
        }

        if (_lobbyBoards[0].gameObject.activeSelf == true)
        {
            for (int i = 0; i < _minionCellList.Length; i++)
            {
                _minionCellList[i].CheckLock();
            }
        }
    }


    /// <summary>
    /// Shows the tower slot buttons earned by gate level: level 2 shows both first slots, then
    /// levels 3, 4, 5 and 6 each add one. Example: level 4 shows Top1, Bottom1, Top2 and Bottom2.
    /// Buttons are only ever shown here, never hidden.
    /// </summary>
    void checkTowerSlots()
    {
        if (UserData._GateLevel >= 2)
        {
            _myButtons[(int)eLobbyButtons.PickTop1].gameObject.SetActive(true);
            _myButtons[(int)eLobbyButtons.PickBottom1].gameObject.SetActive(true);
        }

        if (UserData._GateLevel >= 3)
        {
            _myButtons[(int)eLobbyButtons.PickTop2].gameObject.SetActive(true);
        }

        if (UserData._GateLevel >= 4)
        {
            _myButtons[(int)eLobbyButtons.PickBottom2].gameObject.SetActive(true);
        }

        if (UserData._GateLevel >= 5)
        {
            _myButtons[(int)eLobbyButtons.PickTop3].gameObject.SetActive(true);
        }

        if (UserData._GateLevel >= 6)
        {
            _myButtons[(int)eLobbyButtons.PickBottom3].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 환생 관련 로직으로 헤어 텍스트 업데이트
    /// 로비 캐슬 업그레이드에 활용
    /// </summary>
    public void refreshHeroBtnText()
    {
        // Each hero button gets both data refreshes, updateHeroData2 before updateHeroData.
        for (int i = 0; i < _heroBtnList.Count; i++)
        {
            _heroBtnList[i].updateHeroData2();
            _heroBtnList[i].updateHeroData();
        }
    }

    /// <summary>
    /// Rebuilds the base entity and the HP label from the current gate and enhancement levels
    /// without changing either level.
    /// </summary>
    public void refreshGate()
    {
        CONCharacter bossEn = (CONBoss)GameSceneClass._gMGGame._gStageManager._baseEn[0];
        bossEn.initChar(UserData._GateLevel);
        bossEn._myCharDt.initEnhanceHp(UserData._myGateData.enhanceLv);
        bossEn._myCurHP = bossEn._myCharDt.getHP();
        GamePlayData._castleMaxHp = bossEn._myCurHP;
        _gateHpText.text = Util.GetNumberByKMBT(GamePlayData._castleMaxHp);
    }

    /// <summary>
    /// Recomputes the gate upgrade price with the same formula as the UpgradeGate case, refreshes
    /// the level and enhancement labels and the enhancement cost, then recolours the button through
    /// CheckMinon.
    /// </summary>
    public void refreshUpgradePrice()
    {
        //base upgrade
        int initGold = DBLoader.upgradeDts[0].CostFirst;
        int incSum = DBLoader.upgradeDts[0].CostIncrease;
        float valA = DBLoader.rewardDts[0].UpgradeVal[0]; //UG_A
        // Integer division: levels 0 to 9 give 0, 10 to 19 give 1, and so on, so the price steps
        // every ten levels.
        int lvRev = UserData._GateLevel / 10;
        float valB = DBLoader.rewardDts[0].UpgradeVal[1]; //UG_B

        _gateUpgradeGold = (int)System.Math.Round((float)(initGold + (incSum * valA) * ((lvRev * lvRev) / valB + lvRev)));

        _upgradeGateText.text = Util.GetThousandCommaText(_gateUpgradeGold);
        if (UserData._myRealGold < _gateUpgradeGold)
        {
            _upgradeGateText.color = Color.red;
        }
        else
        {
            _upgradeGateText.text = Util.GetThousandCommaText(_gateUpgradeGold);
            _upgradeGateText.color = Color.white;
        }

        _gateLevelText.text = UserData._GateLevel.ToString();
        _baseEnhanceLvText.gameObject.SetActive(true);
        _baseEnhanceLvText.text = UserData._myGateData.enhanceLv.ToString();
        // Runs before CheckMinon, so both buttons reflect the new prices at once.
        refreshUpdateCastle();
        CheckMinon();
    }


    /// <summary>
    /// Computes the same lab-adjusted enhancement cost as the GateEnhance case and shows it, with
    /// the enhance sprite and white text when the player has enough stones and the gray sprite and
    /// red text otherwise.
    /// </summary>
    public void refreshUpdateCastle()
    {
        int initGold = DBLoader.rewardDts[0].EhnValA[0]; //UD_A
        int incSum = DBLoader.rewardDts[0].EhnValB[0]; //UD_B
        float valA = DBLoader.rewardDts[0].UpgradeVal[2]; //UG_C
        int lvRev = UserData._myGateData.enhanceLv / 10;
        float valB = DBLoader.rewardDts[0].UpgradeVal[3]; //UG_D

        double HpVal = (int)System.Math.Round((float)(initGold + (incSum * valA) * ((lvRev * lvRev) / valB + lvRev)));

        //지하실 : 강화 재료 획득량 증가(강화연구소 지표)
        double needHpVal_realCost = System.Math.Ceiling(HpVal * (1f + UserTownData.GetUpgradeCnt("bldg_lab_05")
 * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

        _baseEnhanceNeedNumText.text = Util.GetNumberByKMBT(needHpVal_realCost);

        if (UserData._myRealEnhanceStone >= needHpVal_realCost)
        {
            _myButtons[(int)eLobbyButtons.GateEnhance].GetComponent<Image>().sprite = MGRes.instance._enhanceBtn;
            _baseEnhanceNeedNumText.color = Color.white;
        }
        else
        {
            _myButtons[(int)eLobbyButtons.GateEnhance].GetComponent<Image>().sprite = MGRes.instance._grayBtn;
            _baseEnhanceNeedNumText.color = Color.red;
        }
    }

    /// <summary>
    /// Opens the hero popup only for a hero not yet owned, then marks the hero owned and saves the
    /// whole hero dictionary whether or not the popup showed.
    /// </summary>
    void notifyHeroGetPopup(ePrefabs eHero)
    {
        if (UserData._myHeroData[eHero]._bOwned == false)
        {
            _heroGetPopupObj.gameObject.SetActive(true);
            _heroGetPopupObj.updateHeroGetPopup(eHero);
        }

        UserData._myHeroData[eHero]._bOwned = true; //캐릭터 보유 획득

        PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", UserData._myHeroData);
    }



    /// <summary>
    /// Handles a claimed timed reward by scheduling a local notification after
    /// Environments.LocalPushRewardTime seconds, playing a sound and re-checking the upgrade button
    /// colour.
    /// </summary>
    public void OnClaimPrizeTimedRewards(int index)
    {
        Reward reward = NiobiumStudios.DailyRewardsCore<TimedRewards>.instance.GetReward(index);

        Debug.LogWarning("========== 보상 받음 ===========");

        string alarmTitle = Global.getText("Alarm_Reward_Title");
        string alarmScript = Global.getText("Alarm_Reward_Script");
        NotificationManager.SendWithAppIcon(System.TimeSpan.FromSeconds(Environments.LocalPushRewardTime), alarmTitle, alarmScript
        , new Color(0, 0.6f, 1), NotificationIcon.Bell, false);

        MGSound._instance.playEff("effect_tower_build");

        // A prize can change currencies, so the gate button colour is checked again.
        CheckMinon();
    }

    public void btnClickGold()
    {
        if (_testCntInput.text.Length > 0)
        {
            double cnt = System.Convert.ToDouble(_testCntInput.text);
            UserData._myRealGold = cnt;
            GameSceneClass._gUiCurrency.UpdateGold(0);
            UserData.SaveAllData();
        }
    }
    /// <summary>
    /// Test handler: sets both jewels and wood to the same typed integer.
    /// </summary>
    public void btnClickRes()
    {
        if (_testCntInput.text.Length > 0)
        {
            int cnt = System.Convert.ToInt32(_testCntInput.text);
            UserData._myJewel = cnt;
            UserData._myWood = cnt;
            GameSceneClass._gUiCurrency.UpdateJewel(0, true, false);
            GameSceneClass._gUiCurrency.UpdateWood(0, true, false);
            UserData.SaveAllData();
        }
    }
    public void btnClickStone()
    {
        if (_testCntInput.text.Length > 0)
        {
            double cnt = System.Convert.ToDouble(_testCntInput.text);
            UserData._myRealEnhanceStone = cnt;
            GameSceneClass._gUiCurrency.UpdateEnhanceStone(0);
            UserData.SaveAllData();
        }
    }
    /// <summary>
    /// Test handler: sets keys, and when the count is below the maximum starts the key cooldown
    /// from the current Unix time.
    /// </summary>
    public void btnClickKey()
    {
        if (_testCntInput.text.Length > 0)
        {
            int cnt = System.Convert.ToInt32(_testCntInput.text);
            UserItemData._keyCnt = cnt;
            UserItemData.SaveData();

            // Example: max 5, typed 3, KeyCoolTime 600 gives an end time 600 seconds from now.
            if (UserItemData._keyCnt < UserItemData.GetKeyMaxCnt())
            {
                UserItemData._keyEndTime = Util.GetUnixTime() + DBLoader.itemEtcDts[0].KeyCoolTime;
            }
        }
    }
    /// <summary>
    /// Test handler: sets stamina and, when below the maximum, starts the reload timer from now the
    /// same way as keys.
    /// </summary>
    public void btnClickStamina()
    {
        if (_testCntInput.text.Length > 0)
        {
            int cnt = System.Convert.ToInt32(_testCntInput.text);
            UserStageData._staminaCnt = cnt;
            UserStageData.SaveData();

            if (UserStageData._staminaCnt < UserStageData._staminaMax)
            {
                UserStageData._staminaEndTime = Util.GetUnixTime() + UserStageData._staminaReloadTime;
            }
        }
    }

    /// <summary>
    /// Removes every key stored in PlayerPrefs.
    /// </summary>
    public void DeleteSaveData()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Opens the multi-level-up helper at the gate upgrade button, passing the handlers for the
    /// 10-level and 100-level buttons and for the end of the session.
    /// </summary>
    public void ShowCastleLvUp()
    {
        GameSceneClass._gLevelUpBtn.OnShow(_myButtons[(int)eLobbyButtons.UpgradeGate].transform.position,
            ePrefabs.Castle, OnCallbackLv10, OnCallbackLv100, OnCallBackEnd, _myButtons[(int)eLobbyButtons.UpgradeGate].name);
    }

    public void GetMyPlayerPrefData()
    {
    }


    public void GPGSLogout()
    {

    }

    public void GPGS_Save()
    {

    }

    public void GPGS_Load()
    {

    }

    /// <summary>
    /// Resets the count of single gate upgrades when the level-up helper ends.
    /// </summary>
    void OnCallBackEnd()
    {
        _castleBtnCnt = 0;
    }

    /// <summary>
    /// Buys _upCnt10 gate levels for _priceLv10 gold and refreshes the base, slots, prices and
    /// saved level exactly as a single upgrade does.
    /// </summary>
    void OnCallbackLv10()
    {
        if (UserData._myRealGold >= GameSceneClass._gLevelUpBtn._priceLv10)
        {
            GameSceneClass._gUiCurrency.UpdateGold(-GameSceneClass._gLevelUpBtn._priceLv10, true);

            UserData._GateLevel += GameSceneClass._gLevelUpBtn._upCnt10;

            // When fewer than 10 levels were bought the helper closes; with a full 10 it stays
            // open for more.
            if (GameSceneClass._gLevelUpBtn._upCnt10 != 10)
                GameSceneClass._gLevelUpBtn.OnClose();

            int maxLv = UserData._GateLevel;
            if (maxLv >= 45)
                maxLv = 45;

            _sb.Remove(0, _sb.Length);
            _sb.AppendFormat("Base_{0}", maxLv);
            GameSceneClass._gMGGame._gStageManager.getBaseDecoEntity().changeAnimationWithBase(_sb.ToString());

            CONCharacter bossEn = (CONBoss)GameSceneClass._gMGGame._gStageManager._baseEn[0];
            bossEn.initChar(UserData._GateLevel);
            bossEn._myCharDt.initEnhanceHp(UserData._myGateData.enhanceLv);
            bossEn._myCurHP = bossEn._myCharDt.getHP();
            GamePlayData._castleMaxHp = bossEn._myCurHP;
            _gateHpText.text = Util.GetNumberByKMBT(GamePlayData._castleMaxHp);
            checkTowerSlots();

            refreshUpgradePrice();

            PlayerPrefEx.setInt("_GateLevel", UserData._GateLevel);
        }
    }

    /// <summary>
    /// Buys _upCnt100 gate levels for _priceLv100 gold with the same refresh steps, then always
    /// closes the helper.
    /// </summary>
    void OnCallbackLv100()
    {
        if (UserData._myRealGold >= GameSceneClass._gLevelUpBtn._priceLv100)
        {
            GameSceneClass._gUiCurrency.UpdateGold(-GameSceneClass._gLevelUpBtn._priceLv100, true);

            UserData._GateLevel += GameSceneClass._gLevelUpBtn._upCnt100;
            int maxLv = UserData._GateLevel;
            if (maxLv >= 45)
                maxLv = 45;

            _sb.Remove(0, _sb.Length);
            _sb.AppendFormat("Base_{0}", maxLv);
            GameSceneClass._gMGGame._gStageManager.getBaseDecoEntity().changeAnimationWithBase(_sb.ToString());

            CONCharacter bossEn = (CONBoss)GameSceneClass._gMGGame._gStageManager._baseEn[0];
            bossEn.initChar(UserData._GateLevel);
            bossEn._myCharDt.initEnhanceHp(UserData._myGateData.enhanceLv);
            bossEn._myCurHP = bossEn._myCharDt.getHP();
            GamePlayData._castleMaxHp = bossEn._myCurHP;
            _gateHpText.text = Util.GetNumberByKMBT(GamePlayData._castleMaxHp);
            checkTowerSlots();

            refreshUpgradePrice();

            PlayerPrefEx.setInt("_GateLevel", UserData._GateLevel);

            GameSceneClass._gLevelUpBtn.OnClose();
        }
    }

    /// <summary>
    /// Schedules at most one building notification and one hall notification. A saved flag blocks
    /// each from being sent again while it stays set.
    /// </summary>
    public void TownLocalPushCheck()
    {
        // ---------------- 건설 및 연구 로컬푸쉬 : 스페셜 건물 제외하고 타이머 진행중이고, 그 중 가장 느린 놈 찾기 ----------------
        if (UserData._bldgLocalPush == 0)
        {
            string localPushBldgTag = string.Empty;
            int compareEndTime = 0;
            int compareBldg = -1;

            foreach (KeyValuePair<int, Bldg> curBldg in UserData._myBldgData)
            {
                // Buildings with number 0 are not candidates here; the hall, read as entry 0, is
                // handled separately below.
                if (curBldg.Value._bldgNo == 0)
                    continue;

                // Remaining seconds until the building's end time; candidates need at least 1780
                // seconds left.
                int restTime = curBldg.Value._endTime - Util.GetUnixTime();

                if (restTime >= 1780)
                {
                    //처음으놈 or 비교 지점보다 타이머가 작음
                    if (compareEndTime == 0 || compareEndTime > curBldg.Value._endTime)
                    {
                        // Among candidates the one with the earliest end time wins. Example:
                        // timers ending in 2000 s and 5000 s pick the 2000 s one; a timer ending
                        // in 1000 s is not a candidate.
                        if (curBldg.Value._endTime > 0)
                        {
                            compareBldg = curBldg.Value._bldgNo;
                            compareEndTime = curBldg.Value._endTime;
                            localPushBldgTag = curBldg.Value.GetBldgData().IndexName;
                        }
                    }
                }
            }

            Debug.Log("------------------------------------------30분 이상짜리 로컬 푸쉬 보낼 건물 : " + localPushBldgTag);

            if (localPushBldgTag != string.Empty && compareBldg != -1)
            {
                int localPushSpendTime = compareEndTime - Util.GetUnixTime();
                // Storing the building number makes _bldgLocalPush nonzero, so later calls skip
                // this part until it is cleared elsewhere.
                UserData._bldgLocalPush = compareBldg;
                PlayerPrefEx.setInt("_bldgLocalPush", UserData._bldgLocalPush);

                string alarmTitle = string.Format(Global.getText("LocalPush_Title"), Global.getText(UserData._myBldgData[compareBldg].GetBldgData().IndexName));
                string alarmScript = string.Format(Global.getText("LocalPush_desc"), Global.getText(UserData._myBldgData[compareBldg].GetBldgData().IndexName));
                NotificationManager.SendWithAppIcon(System.TimeSpan.FromSeconds(localPushSpendTime), alarmTitle, alarmScript
                   , new Color(0, 0.6f, 1), NotificationIcon.Bell, false);
            }
        }
        // ---------------- 회관 건설 로컬푸쉬 ----------------
        int hallRestTime = UserData._myBldgData[0]._endTime - Util.GetUnixTime();
        // The hall notification is sent once with at least 1780 seconds left; _hallLocalPush is
        // set to 1 and saved so later calls only log.
        if (UserData._hallLocalPush == 0)
        {
            if (hallRestTime >= 1780)
            {
                Debug.Log("회관 로컬 푸쉬 보낸다.");

                string hallAlarmTitle = string.Format(Global.getText("LocalPush_Title"), Global.getText(UserData._myBldgData[0].GetBldgData().IndexName));
                string hallAlarmScript = string.Format(Global.getText("LocalPush_desc"), Global.getText(UserData._myBldgData[0].GetBldgData().IndexName));
                NotificationManager.SendWithAppIcon(System.TimeSpan.FromSeconds(hallRestTime), hallAlarmTitle, hallAlarmScript
                   , new Color(0, 0.6f, 1), NotificationIcon.Bell, false);

                UserData._hallLocalPush = 1;
                PlayerPrefEx.setInt("_hallLocalPush", 1);
            }
        }
        else
        {
            Debug.Log("회관은 이미 로컬푸쉬 보냈음");
        }
    }

    public void PlayClickSound(){
        MGSound._instance.playEff("fx_click_02");
    }

    /// <summary>
    /// 인피 해금됨
    /// </summary>
    public void OnClickIfStart()
    {
        // The infinite mode new badge is cleared the first time it is clicked, once the lock is
        // gone; stage data is saved on every click.
        if (_btnIfLock.activeSelf == false && UserStageData._newIcon == 0)
        {
            _btnIfNew.SetActive(false);
            UserStageData._newIcon = 1;
        }
        UserStageData.SaveData();

        MGSound._instance.playEff("NEW_Infinite_Popup");

        // Reuses the popup registered in GameSceneClass when one exists; otherwise instantiates it
        // under the UI root and calls Init.
        if (GameSceneClass._gUIInfinityPopup == null)
        {
            GameObject notifyGo = Instantiate(Global._prefabDic[ePrefabs.UIInfinityPopup]);
            notifyGo.transform.SetParent(MGScene.instance._uiRootTransform, false);
            notifyGo.transform.localPosition = Vector3.zero;
            notifyGo.transform.localScale = new Vector3(1, 1, 1);
            notifyGo.GetComponent<UIInfinityPopup>().Init();
        }
        else
        {
            GameSceneClass._gUIInfinityPopup.gameObject.SetActive(true);
        }
    }

    public void OnClickBoss()
    {
        // Does nothing while champion mode is closed, so the sound and the popup only run once it
        // opens.
        if (UserData._bChampModeOpen == 0)
            return;

        MGSound._instance.playEff("NEW_Champ_Popup");

        if (_btnChampLock.activeSelf == false && UserStageData._champNewIcon == 0)
        {
            _btnChampNew.SetActive(false);
            UserStageData._champNewIcon = 1;
        }

        // Same reuse pattern as the infinite popup, but a new instance is only activated, with no
        // Init call.
        if (GameSceneClass._gUIBossPopup == null)
        {
            GameObject notifyGo = Instantiate(Global._prefabDic[ePrefabs.UIBossPopup]);
            notifyGo.transform.SetParent(MGScene.instance._uiRootTransform, false);
            notifyGo.transform.localPosition = Vector3.zero;
            notifyGo.transform.localScale = new Vector3(1, 1, 1);
            notifyGo.SetActive(true);
        }
        else
        {
            GameSceneClass._gUIBossPopup.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the cross promotion only while the current UTC time is before the fixed end date and a
    /// promo component is assigned; otherwise nothing is shown.
    /// </summary>
    public void CheckCrossPromo()
    {
        DateTime promoEndDate = new DateTime(2019, 9, 30);
        if (promoEndDate > DateTime.UtcNow && null != _crossPromo)
        {
            _crossPromo.SetPromoInfo("Rogue Hero", "https://video.example/promo", "https://promo.example/crosspromo?pid=MM_CrossPromotion&c=GT&af_adset=icon");
            _crossPromo.Play("Rogue Hero", true);
        }
    }
}
