/*
 * Drives one tower card in the lobby list. The card's GameObject name picks the tower entry in
 * UserData._myTowerData, and the card shows stars, level, attack, the gold cost of a level and the
 * enhance-stone cost. InitTowerData wires the buttons and loads the Spine icon, then calls
 * updateTowerData, which rebuilds every shown value. The gold, bulk, enhance and remove actions
 * change stored tower data and end by calling updateTowerData. Awake must run first because it
 * creates the character data that updateTowerData fills.
 */
using System.Text;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIShowTowerBtn : MonoBehaviour
{
    private StringBuilder _mySb;
    /// <summary>
    /// The tower is parsed from the GameObject name and is the key for every read and write in
    /// UserData._myTowerData here.
    /// </summary>
    private ePrefabs eTowerName;
    public GameObject starGradeObj;

    public Text attackPowerText;
    public Text levelText;
    public Text enhanceLvText;
    public Text _txtNeedStone; //강화석
    public Text obtainTowerNum;
    public Text _txtTowerName;
    /// <summary>
    /// Copied from UserData in updateTowerData; both enhance-cost formulas read it, so they rely on
    /// that call having run.
    /// </summary>
    private double towerEnhanceLv;

    public Button _btnEnhance;

    public GameObject levelupOnBtnObj;
    public GameObject equipBtnObj;
    public GameObject removeBtnObj;

    public Text levelupOnCostText;

    private MyCharacterData _myTowerDt;

    private int myLv;
    /// <summary>
    /// btnLevlup checks gold against this, so it must be current before a press.
    /// </summary>
    private int levelupCost;

    /// <summary>
    /// Counts gold level-ups since the shared level-up button last reported its end through
    /// OnCallBackEnd.
    /// </summary>
    private int _btnCnt;
    private int reinforce1Lv;
    private int reinforce1NeedNum;
    private int reinforce2Lv;
    private int reinforce2NeedNum;

    private UITowerDetailPopup detailPopupObj;

    public Sprite _sprGrayBtn;
    public Sprite _sprGreenBtn;

    public Text _txtStoneLock;
    public GameObject _goStoneLock;

    private void Awake()
    {
        _mySb = new StringBuilder();
        _myTowerDt = new MyCharacterData();

        detailPopupObj = GameSceneClass._gLobbyUiRoot.towerDetailPopupObj.GetComponent<UITowerDetailPopup>();
        _btnEnhance.onClick.AddListener(() => { OnClickEnhanceUp(); });

        // The stone lock overlay is hidden once _FirstReturn is positive; otherwise it keeps its
        // scene state.
        if (UserData._FirstReturn > 0)
        {
            _goStoneLock.SetActive(false);
        }

        GameDataEditor.GDEStageData lastStageData = DBLoader.GetStageData(DBLoader.stageDts.Count);      
        _txtStoneLock.text = Global.getText("UI_Stone_Lock_0");
    }

    public void InitTowerData(ePrefabs eSpineName)
    {
        if (levelupOnBtnObj != null)
        {
            // Clearing before adding keeps repeated InitTowerData calls from stacking handlers.
            levelupOnBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
            levelupOnBtnObj.GetComponent<Button>().onClick.AddListener(() => { btnLevlup(); });

            levelupOnCostText = levelupOnBtnObj.transform.Find("moneyText").GetComponent<Text>();
        }

        if (equipBtnObj != null)
        {
            equipBtnObj.SetActive(false);
            equipBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
            equipBtnObj.GetComponent<Button>().onClick.AddListener(() => { btnClickEquip(); });
        }

        if (removeBtnObj != null)
        {
            removeBtnObj.SetActive(false);
            removeBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
            removeBtnObj.GetComponent<Button>().onClick.AddListener(() => { btnClickRemove(); });
        }

        // The GameObject name must match an ePrefabs member exactly, or Enum.Parse throws.
        eTowerName = (ePrefabs) System.Enum.Parse(typeof(ePrefabs), gameObject.name);

        string gradeName = string.Format("UI_Tower_Name_{0}", UserData._myTowerData[eTowerName]._myKind.ToString());
        _txtTowerName.text = Global.getText(gradeName);

        // All stars are hidden, then the first _starGrade children are shown; e.g. grade 2 shows
        // children 0 and 1. The grade must not exceed the child count, or GetChild fails.
        for (var i = 0; i < starGradeObj.transform.childCount; i++)
            starGradeObj.transform.GetChild(i).gameObject.SetActive(false);
        for (var i = 0; i < UserData._myTowerData[eTowerName]._starGrade; i++)
            starGradeObj.transform.GetChild(i).gameObject.SetActive(true);

        updateTowerData();

        // 타워 스파인 업데이트 
        var _mySpineObj = gameObject.transform.Find("Frame/IMG_Icon/Tower").GetComponent<SkeletonGraphic>();
        _mySpineObj.startingAnimation = "Idle";
        _mySpineObj.startingLoop = true;
        _mySpineObj.skeletonDataAsset = Global._SSdDic[eSpineName.ToString()];
        // Initialize(true) rebuilds the skeleton from the new data asset; toggling off and on then
        // runs the component's OnDisable and OnEnable again.
        _mySpineObj.Initialize(true);
        _mySpineObj.gameObject.SetActive(false);
        _mySpineObj.gameObject.SetActive(true);

        // ShowLevelUpBtn passes this name to the shared level-up button.
        levelupOnBtnObj.name = string.Format("BTN_{0}", eTowerName.ToString());
    }

    public void updateTowerData()
    {
        eTowerName = (ePrefabs) System.Enum.Parse(typeof(ePrefabs), gameObject.name);
        _myTowerDt.getCharDB(eTowerName.ToString());

        myLv = UserData._myTowerData[eTowerName]._myLv;
        // Level and enhance level feed the character data that getAttackDamage reads below.
        _myTowerDt.initData(myLv, UserData._myTowerData[eTowerName]._enhanceLv, 0, 0, ePrefabs.None);
        towerEnhanceLv = UserData._myTowerData[eTowerName]._enhanceLv;

        // The colours use the cost already stored in UserData; the cost computed further down is
        // stored after this call.
        refreshPriceColorText();

        // _myDeckNum is a 1-based slot, so any positive value means equipped and only the remove
        // button shows.
        if (UserData._myTowerData[eTowerName]._myDeckNum > 0)
        {
            equipBtnObj.SetActive(false);
            removeBtnObj.SetActive(true);
        }
        else
        {
            removeBtnObj.SetActive(false);
            equipBtnObj.SetActive(true);
        }

        reinforce1Lv = UserData._myTowerData[eTowerName]._reinforce1Lv;
        // Each reinforce need is the base from upgrade row 8 plus the current reinforce level,
        // e.g. base 3 at level 2 needs 5.
        reinforce1NeedNum = DBLoader.upgradeDts[8].CostFirst + reinforce1Lv;

        reinforce2Lv = UserData._myTowerData[eTowerName]._reinforce2Lv;
        reinforce2NeedNum = DBLoader.upgradeDts[8].CostFirst + reinforce2Lv;

        enhanceLvText.text = towerEnhanceLv.ToString();
        attackPowerText.text = Util.GetNumberByKMBT(_myTowerDt.getAttackDamage());
        levelText.text = UserData._myTowerData[eTowerName]._myLv.ToString();

        // 레벨업 개당 비용 게산 수식
        float A = DBLoader.upgradeDts[6].CostFirst;
        float B = DBLoader.upgradeDts[6].CostIncrease;
        float C = DBLoader.rewardDts[0].UpgradeVal[0];
        int D = (UserData._myTowerData[eTowerName]._myLv / 10);
        float E = DBLoader.rewardDts[0].UpgradeVal[1];
        // D is whole tens of level by integer division, and D*D stays an integer until divided by
        // the float E. Example: A=100, B=10, C=1, E=4 at level 25 gives D=2, 4/4+2=3, so the cost
        // is 100+30=130. btnLevlup and LevelUp repeat this formula.
        levelupCost = (int) System.Math.Round(A + B * C * ((D * D / E) + D));

        UserData._myTowerData[eTowerName]._upgradeCost = levelupCost;

        levelupOnCostText.text = Util.GetNumberByKMBT(levelupCost);

        SetEnhanceUI();
    }

    public void refreshPriceColorText()
    {
        levelupCost = UserData._myTowerData[eTowerName]._upgradeCost;

        // Zero or negative gold shows gray even when the cost is zero.
        if (UserData._myRealGold <= 0 || UserData._myRealGold < levelupCost)
        {
            levelupOnBtnObj.GetComponent<Button>().image.sprite = MGRes.instance._grayBtn;
            levelupOnCostText.color = Color.red;
        }
        else
        {
            levelupOnBtnObj.GetComponent<Button>().image.sprite = MGRes.instance._greenBtn;
            levelupOnCostText.color = Color.white;
        }
    }

    private void btnLevlup()
    {
        // Unless gold covers the current cost, only the click sound plays.
        if (UserData._myRealGold >= levelupCost)
        {
            _btnCnt++;

            MGSound.instance.playEff("effect_etc_coin");
            GameSceneClass._gUiCurrency.UpdateGold(-levelupCost, true);
            UserData._myTowerData[eTowerName]._myLv++;

            if (detailPopupObj != null && detailPopupObj.gameObject.activeSelf)
            {
                UICursorData._pickTowerName = eTowerName;
                detailPopupObj.refreshTowerPopupData(null);
            }

            // A slot of 0 gives index -1, so only equipped towers re-init their in-game instance;
            // that step needs GameSceneClass._gMGGame to be set.
            var deckIndex = UserData._myTowerData[eTowerName]._myDeckNum - 1;
            var tempTowerLevel = UserData._myTowerData[eTowerName]._myLv;

            if (deckIndex > -1)
                GameSceneClass._gMGGame._gStageManager._equipTowerEn[deckIndex].initChar(tempTowerLevel);

            // 레벨업 개당 비용 게산 수식
            float A = DBLoader.upgradeDts[6].CostFirst;
            float B = DBLoader.upgradeDts[6].CostIncrease;
            float C = DBLoader.rewardDts[0].UpgradeVal[0];
            int D = (tempTowerLevel / 10);
            float E = DBLoader.rewardDts[0].UpgradeVal[1];
            // The new level's cost is saved with the whole tower dictionary, and then
            // updateTowerData runs the same formula again.
            levelupCost = (int) System.Math.Round(A + B * C * ((D * D / E) + D));

            UserData._myTowerData[eTowerName]._upgradeCost = levelupCost;
            PlayerPrefEx.setDic("_myTowerData", UserData._myTowerData);
            GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor();

            updateTowerData();
        }

        MGSound._instance.playEff("fx_click_02");
    }

    /// <summary>
    /// Raises the level by plusLv without touching gold, since callers deduct the price first;
    /// otherwise it follows the gold level-up path.
    /// </summary>
    public void LevelUp(int plusLv)
    {
        UserData._myTowerData[eTowerName]._myLv += plusLv;

        if (detailPopupObj != null && detailPopupObj.gameObject.activeSelf)
        {
            UICursorData._pickTowerName = eTowerName;
            detailPopupObj.refreshTowerPopupData(null);
        }

        var deckIndex = UserData._myTowerData[eTowerName]._myDeckNum - 1;
        var tempTowerLevel = UserData._myTowerData[eTowerName]._myLv;

        if (deckIndex > -1)
            GameSceneClass._gMGGame._gStageManager._equipTowerEn[deckIndex].initChar(tempTowerLevel);

        // 레벨업 개당 비용 게산 수식
        float A = DBLoader.upgradeDts[6].CostFirst;
        float B = DBLoader.upgradeDts[6].CostIncrease;
        float C = DBLoader.rewardDts[0].UpgradeVal[0];
        int D = (tempTowerLevel / 10);
        float E = DBLoader.rewardDts[0].UpgradeVal[1];
        levelupCost = (int) System.Math.Round(A + B * C * ((D * D / E) + D));

        UserData._myTowerData[eTowerName]._upgradeCost = levelupCost;
        PlayerPrefEx.setDic("_myTowerData", UserData._myTowerData);
        GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor();

        updateTowerData();
    }

    public void ShowLevelUpBtn()
    {
        // The shared button calls back OnCallbackLv10, OnCallbackLv100 and OnCallBackEnd for this
        // tower.
        GameSceneClass._gLevelUpBtn.OnShow(levelupOnBtnObj.transform.position, eTowerName, OnCallbackLv10,
            OnCallbackLv100, OnCallBackEnd, levelupOnBtnObj.name);
    }

    private void OnCallBackEnd()
    {
        _btnCnt = 0;
    }

    private void OnCallbackLv10()
    {
        // Deducts the batch price and applies _upCnt10 levels; the shared button is closed only
        // when that count is not 10.
        GameSceneClass._gUiCurrency.UpdateGold(-GameSceneClass._gLevelUpBtn._priceLv10, true);
        LevelUp(GameSceneClass._gLevelUpBtn._upCnt10);

        if (GameSceneClass._gLevelUpBtn._upCnt10 != 10)
            GameSceneClass._gLevelUpBtn.OnClose();
    }

    private void OnCallbackLv100()
    {
        // The larger batch always closes the shared button after applying.
        GameSceneClass._gUiCurrency.UpdateGold(-GameSceneClass._gLevelUpBtn._priceLv100, true);
        LevelUp(GameSceneClass._gLevelUpBtn._upCnt100);
        GameSceneClass._gLevelUpBtn.OnClose();
    }

    public void btnClickEquip()
    {
        // Records this tower as picked, hides both popups, sends the top bar to the back, then
        // hands off through btnClickBackShadowWindow.
        UICursorData._pickTowerName = (ePrefabs) System.Enum.Parse(typeof(ePrefabs), gameObject.name);
        GameSceneClass._gLobbyUiRoot.towerDetailPopupObj.SetActive(false);
        GameSceneClass._gLobbyUiRoot.subPopupObj.SetActive(false);
        GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();
        GameSceneClass._gLobbyUiRoot.btnClickBackShadowWindow();

        MGSound._instance.playEff("fx_click_02");
    }

    private void btnClickRemove()
    {
        UICursorData._pickTowerName = (ePrefabs)System.Enum.Parse(typeof(ePrefabs), gameObject.name);
        
        // An index of -1 means no deck slot is picked when the lobby removes the tower;
        // updateTowerData then swaps the equip and remove buttons.
        UICursorData._pickTowerIdx = -1;
        GameSceneClass._gLobbyUiRoot.removeTower();

        updateTowerData();
        MGSound._instance.playEff("fx_click_02");
    }

    public void OnClickEnhanceUp()
    {
        int MyGradeIdx = 0;
        int MyGrade = UserData._myTowerData[eTowerName]._starGrade;
        // Star grades 1 to 3 use cost columns 6 to 8; any other grade falls back to column 0.
        switch (MyGrade)
        {
            case 1 : MyGradeIdx = 6; break;
            case 2 : MyGradeIdx = 7; break;
            case 3 : MyGradeIdx = 8; break;         
        }

        int A = DBLoader.rewardDts[0].EhnValA[MyGradeIdx];
        int B = DBLoader.rewardDts[0].EhnValB[MyGradeIdx];
        float C = DBLoader.rewardDts[0].UpgradeVal[2];
        int D = ((int)towerEnhanceLv / 10);
        float E = DBLoader.rewardDts[0].UpgradeVal[3];
        // Same shape as the gold formula, using enhance level and UpgradeVal[2] and [3], rounded
        // to a whole number.
        double NeedCnt = (int)System.Math.Round(A + B * C * ((D * D / E) + D));
        // The lab building's upgrade count scales the need, rounded up; e.g. need 50, count 2,
        // UpgradeVal -0.1 gives 50 × 0.8 = 40.
        double ReduceNum = System.Math.Ceiling(NeedCnt * (1f + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

        if (UserData._myRealEnhanceStone >= ReduceNum)
        {
            UICursorData._pickTowerName = eTowerName;

            GameSceneClass._gUiCurrency.UpdateEnhanceStone(-ReduceNum, true);

            // The new enhance level is saved with the whole dictionary before the card and the
            // detail popup are redrawn.
            UserData._myTowerData[eTowerName]._enhanceLv++;
            PlayerPrefEx.setDic("_myTowerData", UserData._myTowerData);

            updateTowerData();
            detailPopupObj.refreshTowerPopupData(null, false);

            GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor();

            MGSound._instance.playEff("gt_sfx_main_levelup");
        }
    }

    public void SetEnhanceUI()
    {
        // Must match the charge in OnClickEnhanceUp, or the shown price and the deducted price
        // differ.
        int NeedCntIdx = 0;
        int MyGrade = UserData._myTowerData[eTowerName]._starGrade;
        switch (MyGrade)
        {
            case 1: NeedCntIdx = 6; break;
            case 2: NeedCntIdx = 7; break;
            case 3: NeedCntIdx = 8; break;
        }

        int A = DBLoader.rewardDts[0].EhnValA[NeedCntIdx];
        int B = DBLoader.rewardDts[0].EhnValB[NeedCntIdx];
        float C = DBLoader.rewardDts[0].UpgradeVal[2];
        int D = ((int)towerEnhanceLv / 10);
        float E = DBLoader.rewardDts[0].UpgradeVal[3];
        double NeedCnt = (int)System.Math.Round(A + B * C * ((D * D / E) + D));
        double ReduceNum = System.Math.Ceiling(NeedCnt * (1f + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

        _txtNeedStone.text = Util.GetNumberByKMBT(ReduceNum);

        if (UserData._myRealEnhanceStone >= ReduceNum)
        {
            _btnEnhance.GetComponent<Image>().sprite = MGRes.instance._enhanceBtn;
            _txtNeedStone.color = Color.white;
        }
        else
        {
            _btnEnhance.GetComponent<Image>().sprite = _sprGrayBtn;
            _txtNeedStone.color = Color.red;
        }
    }
}
