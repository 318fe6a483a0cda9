/*
 * Drives one hero card in the lobby: level, attack, level-up and enhance costs, deck buttons and
 * the lock overlay. The hero is parsed from the GameObject's name into ePrefabs. Its state lives
 * in UserData._myHeroData, which every change saves with PlayerPrefEx.setDic. Gold and stones are
 * spent through GameSceneClass._gUiCurrency, so the currency bar stays in step. InitHeroData wires
 * the buttons and the Spine portrait. updateHeroData runs on enable and after each change; it
 * redraws the card and recomputes the stored level-up cost.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;

public class UIShowHeroBtn : MonoBehaviour
{
    System.Text.StringBuilder _mySb;
    
    ePrefabs eHeroName;

    public Text attackPowerText;  //여기 선언해주고,
    public Text levelText;
    public Text enhanceLvText;
    public Text _txtName;
    public Text _txtNeedStone;

    public GameObject levelupOnBtnObj;
    public GameObject equipBtnObj;
    public GameObject removeBtnObj;
    public GameObject fixedBtnObj;
    public Button _btnEnhanceUp;

    public Text levelupOnCostText;
    public Sprite _sprGrayBtn;
    public Sprite _sprGreenBtn;

    /// <summary>
    /// Holds the hero's stats from getCharDB and initData. refreshStatText reads attack damage from
    /// it, so updateHeroData fills it before calling refreshStatText.
    /// </summary>
    MyCharacterData _myHeroDt;


    int myLv;

    /// <summary>
    /// Gold price of the next single level-up. It is recomputed from the current level by
    /// refreshStatText and after each level gain, then copied into the hero's _levelUpCost.
    /// </summary>
    int levelupCost;

    int heroEnhanceLv;

    int _btnCnt;

    UIHeroDetailPopup detailPopupObj;

    public GameObject lockObj;
    public Button lockHeroBtn;
    public Text lockNameText;
    public Text lockDetailText;
    /// <summary>
    /// Set while a jump to the town is under way so that further lock-button clicks are ignored; it
    /// is cleared 0.3 s after a click.
    /// </summary>
    bool _lockBtn;

    public GameObject _goStoneLock;
    public Text _txtStoneLock;

    void Awake()
    {
        _mySb = new System.Text.StringBuilder();
        _myHeroDt = new MyCharacterData();
        detailPopupObj = GameSceneClass._gLobbyUiRoot.heroDetailPopupObj.GetComponent<UIHeroDetailPopup>();

        _btnEnhanceUp.onClick.AddListener(() => {
            OnClickEnhanceUp();
        });

        lockHeroBtn.onClick.AddListener(() => {
            OnClickLockHero();
        });

        // The lock overlay starts visible; updateHeroData only ever hides it, for owned heroes.
        lockObj.SetActive(true);

        if (UserData._FirstReturn > 0)
            _goStoneLock.SetActive(false);
        GameDataEditor.GDEStageData stageData = DBLoader.GetStageData(DBLoader.stageDts.Count);
        _txtStoneLock.text = Global.getText("UI_Stone_Lock_0");

        
    }

    void OnEnable ()
    {
        if (!name.Contains("NewHeroUx"))
            updateHeroData();

    }

    /// <summary>
    /// eSpineName only picks the Spine asset. The hero itself comes from the GameObject name, which
    /// must match an ePrefabs member exactly or Enum.Parse throws.
    /// </summary>
    public void InitHeroData (ePrefabs eSpineName)
    {
        eHeroName = (ePrefabs)System.Enum.Parse(typeof(ePrefabs), gameObject.name);

        fixedBtnObj.SetActive(false);

        _txtName.text = Global.getText(string.Format("UI_Hero_Name_{0}", eHeroName));

        if (levelupOnBtnObj != null)
        {
            // Listeners are removed first so that calling InitHeroData again leaves one handler
            // per click instead of stacking copies.
            levelupOnBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
            levelupOnBtnObj.GetComponent<Button>().onClick.AddListener(() => {
                btnLevlup();
            });

            levelupOnCostText = levelupOnBtnObj.transform.Find("moneyText").GetComponent<Text>();
        }

        if (equipBtnObj != null)
        {
            equipBtnObj.SetActive(false);
            equipBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
            equipBtnObj.GetComponent<Button>().onClick.AddListener(() => {
                btnClickEquip();
            });

            // The Paladin cannot be equipped or removed, so both deck buttons are made
            // non-interactive.
            if (eHeroName.Equals(ePrefabs.Paladin))
            {
                equipBtnObj.GetComponent<Button>().interactable = false;
                fixedBtnObj.SetActive(true);
            }
        }

        if (removeBtnObj != null)
        {
            removeBtnObj.SetActive(false);
            removeBtnObj.GetComponent<Button>().onClick.RemoveAllListeners();
            removeBtnObj.GetComponent<Button>().onClick.AddListener(() => {
                btnClickRemove();
            });
            if (eHeroName.Equals(ePrefabs.Paladin))
            {
                removeBtnObj.GetComponent<Button>().interactable = false;
                fixedBtnObj.SetActive(true);
            }
        }

        updateHeroData();

        SkeletonGraphic _heroSpine = gameObject.transform.Find("Frame/IMG_Icon/Hero").GetComponent<SkeletonGraphic>(); //그 스파인의 컴포넌트를 가져옴
        _heroSpine.startingAnimation = "Idle";
        _heroSpine.startingLoop = true;
        _heroSpine.skeletonDataAsset = Global._SSdDic[eSpineName.ToString()]; //스파인 스켈레톤 dataAsset은 : 미리 저장된 리스트에서 가져옴
        _heroSpine.Initialize(true);

        // Deactivating and reactivating the object makes Unity run its OnDisable and OnEnable
        // again after Initialize has loaded the new asset.
        _heroSpine.gameObject.SetActive(false);
        _heroSpine.gameObject.SetActive(true);

        // Renames the level-up button to BTN_<hero>; ShowLevelUpBtn passes this name to the
        // level-up popup.
        levelupOnBtnObj.name = string.Format("BTN_{0}", eHeroName.ToString());
    }

    public void updateHeroData ()
    {        
        eHeroName = (ePrefabs)System.Enum.Parse(typeof(ePrefabs), gameObject.name);

        if (UserData._myHeroData[eHeroName]._bOwned) 
        {
            lockObj.SetActive(false);
        }

        lockNameText.text = Global.getText(string.Format("UI_Hero_Name_{0}", eHeroName));
        lockDetailText.text = string.Empty;
        if (lockDetailText.text.Length == 0 )
        {
            lockDetailText.text = Global.getText("UI_LockButtonText2");
        }

        _myHeroDt.getCharDB(eHeroName.ToString());

        myLv = UserData._myHeroData[eHeroName]._myLv;
        _myHeroDt.initData(myLv, UserData._myHeroData[eHeroName]._enhanceLv, 0, 0, eHeroName);

        // The colour is judged against the stored _levelUpCost before refreshStatText recomputes
        // that cost below from the current level.
        refreshPriceColorText();


        // A deck number above 0 means the hero is in the deck, so Remove is offered; otherwise
        // Equip is offered.
        if (UserData._myHeroData[eHeroName]._myDeckNum > 0)
        {
            equipBtnObj.SetActive(false);
            removeBtnObj.SetActive(true);
        }
        else
        {
            removeBtnObj.SetActive(false);
            equipBtnObj.SetActive(true);
        }
        // For the Paladin all three deck buttons are hidden, overriding the choice above.
        if (eHeroName == ePrefabs.Paladin)
        {
            equipBtnObj.SetActive(false);
            removeBtnObj.SetActive(false);
            fixedBtnObj.SetActive(false);
        }

        refreshStatText();
        SetEnhanceUI();
    }

    public void updateHeroData2 ()
    {
        eHeroName = (ePrefabs)System.Enum.Parse(typeof(ePrefabs), gameObject.name);

        int heroDeckNum = UserData._myHeroData[eHeroName]._myDeckNum - 1;
        int myHeroLv = UserData._myHeroData[eHeroName]._myLv;
    }

    public void refreshPriceColorText ()
    {
        levelupCost = UserData._myHeroData[eHeroName]._levelUpCost;
        // The button is gray with a red price when gold is zero or below the price, e.g. 299 gold
        // against a price of 300. Otherwise it is green with a white price.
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

    public void refreshStatText ()
    {
        heroEnhanceLv = UserData._myHeroData[eHeroName]._enhanceLv;

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("{0}", _myHeroDt.getAttackDamage().ToString("##.#"));
        enhanceLvText.text = heroEnhanceLv.ToString();
        attackPowerText.text = Util.GetNumberByKMBT(_myHeroDt.getAttackDamage());
        levelText.text = UserData._myHeroData[eHeroName]._myLv.ToString();

        // Cost = round(CostFirst + CostIncrease * q * (L*L / c + L)), where L = level / 10 in
        // integer division and q, c come from UpgradeVal[0] and [1]. Example: CostFirst 100,
        // CostIncrease 50, q 1, c 2, level 25 gives L = 2, then 4/2 + 2 = 4, so the cost is 100 +
        // 50*4 = 300. The cost only changes every tenth level.
        int curveVal = DBLoader.upgradeDts[5].CostFirst;
        int speedVal = DBLoader.upgradeDts[5].CostIncrease;
        float qLevelTerm = DBLoader.rewardDts[0].UpgradeVal[0];
        int levelIndex = UserData._myHeroData[eHeroName]._myLv / 10;

        float costValue = DBLoader.rewardDts[0].UpgradeVal[1];

        levelupCost = (int)System.Math.Round(curveVal + speedVal * qLevelTerm * (((levelIndex * levelIndex) / costValue) + levelIndex));
        UserData._myHeroData[eHeroName]._levelUpCost = levelupCost;

        levelupOnCostText.text = Util.GetNumberByKMBT(levelupCost);

    }

    private void btnLevlup ()
    {
        // Spends the price from the last refresh. UpdateGold with a negative delta and bUpdate
        // true both lowers and saves the gold balance.
        if (UserData._myRealGold >= levelupCost)
        {
            MGSound.instance.playEff("effect_etc_coin", 1f, false);

            _btnCnt++;

            GameSceneClass._gUiCurrency.UpdateGold(-levelupCost, true);

            UserData._myHeroData[eHeroName]._myLv++;

            int heroDeckNum = UserData._myHeroData[eHeroName]._myDeckNum - 1;
            int myHeroLv = UserData._myHeroData[eHeroName]._myLv;

            // The detail popup is refreshed only while it is open, after the pick cursor has been
            // set to this hero.
            if (detailPopupObj != null && detailPopupObj.gameObject.activeSelf)
            {
                UICursorData._pickHeroName = eHeroName;
                detailPopupObj.setHeroEnDt();
                detailPopupObj.refreshHeroPopupData(null, true);
            }

            int curveVal = DBLoader.upgradeDts[5].CostFirst;
            int speedVal = DBLoader.upgradeDts[5].CostIncrease;
            float qLevelTerm = DBLoader.rewardDts[0].UpgradeVal[0];
            int levelIndex = myHeroLv / 10;
            float costValue = DBLoader.rewardDts[0].UpgradeVal[1];

            levelupCost = (int)System.Math.Round(curveVal + speedVal * qLevelTerm * (((levelIndex * levelIndex) / costValue) + levelIndex));

            UserData._myHeroData[eHeroName]._levelUpCost = levelupCost;

            // Saves the whole hero dictionary, including the new level and cost, before the lobby
            // board and this card are redrawn.
            PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", UserData._myHeroData);
            GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor();
            updateHeroData();
        }
    }

    /// <summary>
    /// Adds plusLv levels without checking or spending gold; the popup callbacks spend the batch
    /// price before calling this.
    /// </summary>
    public void LevelUp (int plusLv)
    {
        UserData._myHeroData[eHeroName]._myLv = UserData._myHeroData[eHeroName]._myLv + plusLv;

        int heroDeckNum = UserData._myHeroData[eHeroName]._myDeckNum - 1;
        int myHeroLv = UserData._myHeroData[eHeroName]._myLv;

        if (detailPopupObj != null && detailPopupObj.gameObject.activeSelf)
        {
            UICursorData._pickHeroName = eHeroName;
            detailPopupObj.setHeroEnDt();
            detailPopupObj.refreshHeroPopupData(null, true);
        }

        //Y = AX제곱+BX, 
        //Y-비용, X 레벨
        int curveVal = DBLoader.upgradeDts[5].CostFirst;
        int speedVal = DBLoader.upgradeDts[5].CostIncrease;
        float qLevelTerm = DBLoader.rewardDts[0].UpgradeVal[0];
        int levelIndex = myHeroLv / 10;
        float costValue = DBLoader.rewardDts[0].UpgradeVal[1];

        levelupCost = (int)System.Math.Round(curveVal + speedVal * qLevelTerm * (((levelIndex * levelIndex) / costValue) + levelIndex));

        UserData._myHeroData[eHeroName]._levelUpCost = levelupCost;

        PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", UserData._myHeroData);
        GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor();
        updateHeroData();
    }

    public void ShowLevelUpBtn()
    {
        // Opens the shared level-up popup at this button's position. The popup calls
        // OnCallbackLv10 or OnCallbackLv100 to buy a batch, and OnCallBackEnd when it ends.
        GameSceneClass._gLevelUpBtn.OnShow(levelupOnBtnObj.transform.position, eHeroName, OnCallbackLv10, OnCallbackLv100, OnCallBackEnd, levelupOnBtnObj.name);
    }

    private void OnCallBackEnd()
    {
        _btnCnt = 0;
    }

    private void OnCallbackLv10()
    {
        GameSceneClass._gUiCurrency.UpdateGold(-GameSceneClass._gLevelUpBtn._priceLv10, true);
        LevelUp(GameSceneClass._gLevelUpBtn._upCnt10);

        // The popup stays open after a 10-level batch only when exactly 10 levels were granted;
        // any other count closes it.
        if (GameSceneClass._gLevelUpBtn._upCnt10 != 10)
            GameSceneClass._gLevelUpBtn.OnClose();
    }

    private void OnCallbackLv100()
    {
        GameSceneClass._gUiCurrency.UpdateGold(-GameSceneClass._gLevelUpBtn._priceLv100, true);
        LevelUp(GameSceneClass._gLevelUpBtn._upCnt100);
        GameSceneClass._gLevelUpBtn.OnClose();
    }

    private void btnClickEquip()
    {
        MGSound._instance.playEff("fx_click_02", 1f, false);
        UICursorData._pickHeroName = eHeroName;
        // 덱 슬롯이 풀인지 아닌지 체크
        if (UserData._myHeroDeckList.Count >= 5)
        {
            print("출전 슬롯이 꽉 찼단다.");
            return;
        }

        // The deck holds at most 5 heroes. Below that limit, the hero is appended, the list is
        // saved, and the stage manager and face cut are updated.
        UserData._myHeroDeckList.Add(UICursorData._pickHeroName);
        PlayerPrefEx.setList<ePrefabs>("_myHeroDeckList", UserData._myHeroDeckList);

        GameSceneClass._gMGGame._gStageManager.addHero(UICursorData._pickHeroName);

        GameSceneClass._gLobbyUiRoot.SetHeroFaceCut(UICursorData._pickHeroName.ToString(), true);
        updateHeroData();
    }

    private void btnClickRemove()
    {
        UICursorData._pickHeroName = eHeroName;

        // List.Remove drops the first matching entry and does nothing if the hero is absent; the
        // steps after it run either way.
        UserData._myHeroDeckList.Remove(UICursorData._pickHeroName);

        PlayerPrefEx.setList<ePrefabs>("_myHeroDeckList", UserData._myHeroDeckList);

        GameSceneClass._gMGGame._gStageManager.delHero(UICursorData._pickHeroName);
        GameSceneClass._gLobbyUiRoot.SetHeroFaceCut(UICursorData._pickHeroName.ToString(), false);

        UserData._myHeroData[eHeroName]._myDeckNum = 0;
        PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", UserData._myHeroData);

        updateHeroData();
        MGSound._instance.playEff("fx_click_02", 1f, false);
    }

    public void SetEnhanceUI()
    {
        heroEnhanceLv = UserData._myHeroData[eHeroName]._enhanceLv;

        // The enhance cost uses the same curve with EhnValA[5], EhnValB[5], UpgradeVal[2] and [3],
        // rounded to an int. It is then raised by the bldg_lab_05 upgrades and rounded up.
        // Example: base 300, 2 upgrades, UpgradeVal 0.25 gives ceil(300 * 1.5) = 450.
        int curveVal = DBLoader.rewardDts[0].EhnValA[5];
        int speedVal = DBLoader.rewardDts[0].EhnValB[5];
        float qLevelTerm = DBLoader.rewardDts[0].UpgradeVal[2];
        int levelIndex = heroEnhanceLv / 10;
        float costValue = DBLoader.rewardDts[0].UpgradeVal[3];

        double Acal = (int)System.Math.Round(curveVal + speedVal * qLevelTerm * (((levelIndex * levelIndex) / costValue) + levelIndex));


        double costCalUp = System.Math.Ceiling(Acal * (1f + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

        //강화비용 
        _txtNeedStone.text = Util.GetNumberByKMBT(costCalUp);
        // Only the sprite and the price colour change here; OnClickEnhanceUp repeats the balance
        // check before it spends anything.
        if (UserData._myRealEnhanceStone >= costCalUp)
        {
            //상태에 따라 버튼에 이미지 변경해주시면 됩니다.
            _btnEnhanceUp.GetComponent<Image>().sprite = MGRes.instance._enhanceBtn;
            _txtNeedStone.color = Color.white;
        }
        else
        {
            //상태에 따라 버튼에 이미지 변경해주시면 됩니다.
            _btnEnhanceUp.GetComponent<Image>().sprite = _sprGrayBtn;
            _txtNeedStone.color = Color.red;
        }
    }

    /// <summary>
    /// Recomputes the cost exactly as SetEnhanceUI does, so the price shown and the price charged
    /// match.
    /// </summary>
    public void OnClickEnhanceUp()
    {
        heroEnhanceLv = UserData._myHeroData[eHeroName]._enhanceLv;

        int curveVal = DBLoader.rewardDts[0].EhnValA[5];
        int speedVal = DBLoader.rewardDts[0].EhnValB[5];
        float qLevelTerm = DBLoader.rewardDts[0].UpgradeVal[2];
        int levelIndex = heroEnhanceLv / 10;
        float costValue = DBLoader.rewardDts[0].UpgradeVal[3];

        double Acal = (int)System.Math.Round(curveVal + speedVal * qLevelTerm * (((levelIndex * levelIndex) / costValue) + levelIndex));


        double costCalUp = System.Math.Ceiling(Acal * (1f + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

        if (UserData._myRealEnhanceStone >= costCalUp)
        {
            UICursorData._pickHeroName = eHeroName;
            // Stones are spent and saved through the currency bar before the enhance level rises
            // and the hero dictionary is saved.
            GameSceneClass._gUiCurrency.UpdateEnhanceStone(-costCalUp, true);
            UserData._myHeroData[eHeroName]._enhanceLv++;
            PlayerPrefEx.setDic<ePrefabs, HeroData>("_myHeroData", UserData._myHeroData);
            updateHeroData();
            detailPopupObj.refreshHeroPopupData(null, false);
            GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor();
            MGSound._instance.playEff("gt_sfx_main_levelup", 1f, false);

        }


    }

    void OnClickLockHero()
    {
        // Every click schedules _lockBtn to clear 0.3 s later. A click while the flag is set, or
        // before the town is open (_TownOpen below 1), only logs.
        Util.CallFuncAfterTime(0.3f, () => {
            _lockBtn = false;
        });

        if (!_lockBtn && UserData._TownOpen >= 1)
        {
            _lockBtn = true;
            GameSceneClass._gTownSubUi.changeTown();
            GameSceneClass._gTownUiRoot.OnShowBldgInfo("bldg_guild", true);
        }

        Debug.LogWarning("타운 퀵 메뉴 호출");
    }


}
