/*
 * Shows the detail popup for the tower named in UICursorData._pickTowerName, and lets the player
 * buy two reinforcement levels with enhance stones. refreshTowerPopupData reads the tower's saved
 * levels from UserData._myTowerData and loads them into a MyCharacterData instance with getCharDB
 * and initData. updateTowerDetailPopup then fills the texts, the Spine preview and the costs from
 * that instance. A reinforce click spends stones and obtained copies and raises the level.
 * reinforceTower then refreshes the popup, reinitialises the matching deployed tower, updates the
 * originating tower button and saves the tower dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System;
using Spine;
using PegasusLib;
public class UITowerDetailPopup : MonoBehaviour
{
    private StringBuilder _mySb;
    public Text enhanceLvText;
    public Text nameText;
    public Text detailText;
    public Text reinforce1LvText;
    public Text reinforce1StatText;
    public Text reinforce1DetailText;
    public Text reinforce1NumText;
    public Text reinforce2LvText;
    public Text reinforce2StatText;
    public Text reinforce2DetailText;
    public Text reinforce2NumText;
    public Spine.Unity.SkeletonGraphic picSkelGrap;
    public Spine.Unity.SkeletonGraphic enhanceEffGrap;
    public Button reinforceing1OnButton;
    public Button reinforceing2OnButton;
    public Button closeButton;
    public GameObject _res1;
    public GameObject _res2;

    public Text _towerDamageText;
    public Text _towerHitSpeedText;
    public Text _towerRangeText;
    public Text _towerTargetText;
    public Text _towerTargetCountText;

    public Text _towerSetTitleText;
    public Text _towerSetName1Text;
    public Text _towerSetName2Text;
    public Text _towerSetEffText;
    public Text _towerSetDescrpText;


    /// <summary>
    /// Created in Awake and reused for every tower shown; the null guard in refreshTowerPopupData
    /// returns early if a refresh comes before Awake.
    /// </summary>
    MyCharacterData _myTowerDt = null;
    private int pickTowerLv =0;
    private int towerEnhanceLv = 0;
    private int reinforce1Lv = 0;
    private int reinforce2Lv = 0;
    private int enhanceNeedNum = 0;
    private int enhanceNeedNum2 = 0;
    /// <summary>
    /// Copies of the tower needed for the next reinforce level are CostFirst of upgrade row 8 plus
    /// the current level. With CostFirst 2 and level 3, the next level needs 5.
    /// </summary>
    private int reinforce1NeedNum = 0;
    private int reinforce2NeedNum = 0;

    /// <summary>
    /// The tower button the popup was opened from. A null tObj leaves it unchanged, so it survives
    /// later refreshes.
    /// </summary>
    UIShowTowerBtn _towerBtnObj = null;

    void Awake()
    {
        _mySb = new StringBuilder();
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(() => closeBtnClick());
        reinforceing1OnButton.onClick.RemoveAllListeners();
        reinforceing1OnButton.onClick.AddListener(() => reinforceing1BtnClick());
        reinforceing2OnButton.onClick.RemoveAllListeners();
        reinforceing2OnButton.onClick.AddListener(() => reinforceing2BtnClick());

        _myTowerDt = new MyCharacterData();
    }

    void OnEnable()
    {
        // Refreshes with sort on, which sends the top bar to the first sibling, behind the popup;
        // closeBtnClick moves it back to the last sibling.
        refreshTowerPopupData(null, true);
    }

    public void refreshTowerPopupData(GameObject tObj, bool sort = true)
    {
        if (_myTowerDt == null)
            return;

        if (sort)
        {
            GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();
        }

        if (tObj !=null)
            _towerBtnObj = tObj.GetComponent<UIShowTowerBtn>();

        // Loads the picked tower's base data by name, then initData applies the four saved levels;
        // every stat shown later is read from this instance.
        _myTowerDt.getCharDB(UICursorData._pickTowerName.ToString());

        pickTowerLv = UserData._myTowerData[UICursorData._pickTowerName]._myLv;
        reinforce1Lv = UserData._myTowerData[UICursorData._pickTowerName]._reinforce1Lv;
        reinforce1NeedNum = DBLoader.upgradeDts[8].CostFirst + reinforce1Lv;
        reinforce2Lv = UserData._myTowerData[UICursorData._pickTowerName]._reinforce2Lv;
        reinforce2NeedNum = DBLoader.upgradeDts[8].CostFirst + reinforce2Lv;
        towerEnhanceLv = UserData._myTowerData[UICursorData._pickTowerName]._enhanceLv;

        _myTowerDt.initData(pickTowerLv, towerEnhanceLv, reinforce1Lv, reinforce2Lv);
        updateTowerDetailPopup();
    }

    /// <summary>
    /// The stone cost per slot is CostFirst of the TowerReinforce row for the star grade, times the
    /// next level. That is scaled by 1 plus the lab upgrade count times UpgradeVal, then rounded
    /// up. Example: CostFirst 7, level 0, one upgrade and UpgradeVal 0.25 give 7 * 1.25 = 8.75,
    /// shown as 9.
    /// </summary>
    public void SetText()
    {
        // 강화석
        int Reinforce1 = DBLoader.GetUpgradeData("TowerReinforce" + UserData._myTowerData[UICursorData._pickTowerName]._starGrade).CostFirst * (reinforce1Lv + 1);
        int Reinforce2 = DBLoader.GetUpgradeData("TowerReinforce" + UserData._myTowerData[UICursorData._pickTowerName]._starGrade).CostFirst * (reinforce2Lv + 1);
        // 업그레이드 할인
        double _numRe = Math.Ceiling(Reinforce1 * (1 + (UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal)));
        double _nunRe2 = Math.Ceiling(Reinforce2 * (1 + (UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal)));
        reinforce1NumText.text = _numRe.ToString();
        reinforce2NumText.text = _nunRe2.ToString();

        // The button sprite doubles as its enabled state: the reinforce clicks compare it with
        // _grayBtn and return, so a gray sprite blocks the purchase.
        if (UserData._myRealEnhanceStone < _numRe)
            reinforceing1OnButton.image.sprite = MGRes.instance._grayBtn;
        else
            reinforceing1OnButton.image.sprite = MGRes.instance._enhanceBtn;
        if (UserData._myRealEnhanceStone < _nunRe2)
            reinforceing2OnButton.image.sprite = MGRes.instance._grayBtn;
        else
            reinforceing2OnButton.image.sprite = MGRes.instance._enhanceBtn;


        // Level 10 is the cap. This check runs after the cost check, so at the cap it overrides
        // both the sprite and the cost text.
        if (reinforce1Lv >= 10)
        {
            reinforceing1OnButton.image.sprite = MGRes.instance._grayBtn;
            reinforce1NumText.text = "MAX";
            _res1.SetActive(false);
        }
        else
            _res1.SetActive(true);

        if (reinforce2Lv >= 10)
        {
            reinforceing2OnButton.image.sprite = MGRes.instance._grayBtn;
            reinforce2NumText.text = "MAX";
            _res2.SetActive(false);
        }
        else
            _res2.SetActive(true);
    }

    void updateTowerDetailPopup()
    {
        towerEnhanceLv = UserData._myTowerData[UICursorData._pickTowerName]._enhanceLv;
        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Tower_Name_{0}", UserData._myTowerData[UICursorData._pickTowerName]._myKind.ToString());
        nameText.text = Global.getText(_mySb.ToString());
        picSkelGrap.startingAnimation = "Attack";
        picSkelGrap.startingLoop = true;
        // The preview is rebuilt from the Spine asset keyed by the tower's name, looping Attack.
        // The object is then deactivated and reactivated.
        picSkelGrap.skeletonDataAsset = Global._SSdDic[UICursorData._pickTowerName.ToString()];
        picSkelGrap.Initialize(true);
        picSkelGrap.gameObject.SetActive(false);
        picSkelGrap.gameObject.SetActive(true);

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Tower_Description_{0}", UICursorData._pickTowerName.ToString());
        detailText.text = Global.getText(_mySb.ToString());

        SetText();

        enhanceLvText.text = towerEnhanceLv.ToString();

        // Tower 기능 셋팅
        _mySb.Remove(0, _mySb.Length);

        // The damage label splits out any bonus over base damage. Example: attack 120 and base 100
        // give "100 +20", and equal values give just "120".
        float _bonusAtt = _myTowerDt.getAttackDamage() - _myTowerDt.getBaseAttackDamage(); // 강화 세트 보너스 데미지        

        if (_bonusAtt != 0)
            _mySb.AppendFormat("{0} +{1}", _myTowerDt.getBaseAttackDamage().ToString("0.#"), _bonusAtt.ToString("0.#"));
        else
            _mySb.AppendFormat("{0}", _myTowerDt.getAttackDamage().ToString("0.#"));

        _towerDamageText.text = _mySb.ToString();

        // The hit interval shown is the Attack animation length plus the after-attack delay, minus
        // 0.05 s, to one decimal. Example: a 0.75 s animation and a 0.5 s delay give 1.2s.
        float _aniDur = picSkelGrap.skeletonDataAsset.GetSkeletonData(true).FindAnimation("Attack").duration;
        float _totalHitSpeed = _aniDur + _myTowerDt.getAttackAfterDelay();

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("{0}s", (_totalHitSpeed - 0.05f).ToString("0.#"));
        _towerHitSpeedText.text = _mySb.ToString();

        _towerRangeText.text = _myTowerDt.getAttackRange().ToString();

        // Melee towers show the first stat description, and every other attack type shows the
        // second.
        if (_myTowerDt.getAttackType().Equals("Melee"))
            _towerTargetText.text = Global.getText("UI_Stat_Description_1");
        else
            _towerTargetText.text = Global.getText("UI_Stat_Description_2");

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("{0}", _myTowerDt.getAttackMaxCount());
        _towerTargetCountText.text = _mySb.ToString();

        // Tower 강화석 셋팅
        // Reinforce1
        reinforce1LvText.gameObject.SetActive(false);
        // The +level badge is hidden at level 0.
        if (reinforce1Lv > 0)
        {
            reinforce1LvText.gameObject.SetActive(true);
            reinforce1LvText.text = "+" + reinforce1Lv;
        }

        reinforce1StatText.text = _myTowerDt.getReinforceStrData(_myTowerDt.getBaseDt().Reinforce1);

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Detail_Popup_RF_{0}", _myTowerDt.getBaseDt().Reinforce1);
        reinforce1DetailText.text = Global.getText(_mySb.ToString());

        // Reinforce2
        reinforce2LvText.gameObject.SetActive(false);
        if (reinforce2Lv > 0)
        {
            reinforce2LvText.gameObject.SetActive(true);
            reinforce2LvText.text = "+" + reinforce2Lv;
        }

        reinforce2StatText.text = _myTowerDt.getReinforceStrData(_myTowerDt.getBaseDt().Reinforce2);

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Detail_Popup_RF_{0}", _myTowerDt.getBaseDt().Reinforce2);
        reinforce2DetailText.text = Global.getText(_mySb.ToString());

        enhanceEffGrap.gameObject.SetActive(false);

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Tower_Set_Name_{0}", UICursorData._pickTowerName.ToString());
        _towerSetTitleText.text = Global.getText(_mySb.ToString());

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Tower_Set_List1{0}", UICursorData._pickTowerName.ToString());
        _towerSetName1Text.text = Global.getText(_mySb.ToString());

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Tower_Set_List2{0}", UICursorData._pickTowerName.ToString());
        _towerSetName2Text.text = Global.getText(_mySb.ToString());

        _towerSetEffText.text = Global.getText("UI_Tower_Common_Set_Effect");

        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("UI_Tower_Set_{0}", UICursorData._pickTowerName.ToString());
        _towerSetDescrpText.text = Global.getText(_mySb.ToString());
    }

    void closeBtnClick()
    {
        // Hides this popup and the lobby's detail and sub popups. The top bar returns to the last
        // sibling, so it draws over the lobby again.
        gameObject.SetActive(false);
        GameSceneClass._gLobbyUiRoot.towerDetailPopupObj.SetActive(false);
        GameSceneClass._gLobbyUiRoot.subPopupObj.SetActive(false);
        GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
        MGSound._instance.playEff("fx_click_02");

    }

    void reinforceing1BtnClick()
    {
        // A gray sprite means too few stones or the max level, as set by SetText. The copies check
        // uses reinforce1NeedNum from the last refresh.
        if (reinforceing1OnButton.image.sprite == MGRes.instance._grayBtn)
            return;
        if (UserData._myTowerData[UICursorData._pickTowerName]._obtainNum < reinforce1NeedNum)
            return;

        // The cost uses the same formula as SetText, and UpdateEnhanceStone receives it as a
        // negative amount.
        int Reinforce1 = DBLoader.GetUpgradeData("TowerReinforce" + UserData._myTowerData[UICursorData._pickTowerName]._starGrade).CostFirst * (reinforce1Lv + 1);
        double _numRe = Math.Ceiling(Reinforce1 * (1 + (UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal)));

        GameSceneClass._gUiCurrency.UpdateEnhanceStone(-_numRe, true);
        // The level and copies change before reinforceTower, which reloads every popup value from
        // this updated entry.
        UserData._myTowerData[UICursorData._pickTowerName]._reinforce1Lv += 1;
        UserData._myTowerData[UICursorData._pickTowerName]._obtainNum -= reinforce1NeedNum;

        reinforceTower();
    }

    void reinforceing2BtnClick()
    {
        // Same gate, cost and flow as the first button, for the second reinforce slot.
        if (reinforceing2OnButton.image.sprite == MGRes.instance._grayBtn)
            return;
        if (UserData._myTowerData[UICursorData._pickTowerName]._obtainNum < reinforce2NeedNum)
            return;

        int Reinforce2 = DBLoader.GetUpgradeData("TowerReinforce" + UserData._myTowerData[UICursorData._pickTowerName]._starGrade).CostFirst * (reinforce2Lv + 1);
        double _nunRe2 = Math.Ceiling(Reinforce2 * (1 + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

        GameSceneClass._gUiCurrency.UpdateEnhanceStone(-_nunRe2, true);
        UserData._myTowerData[UICursorData._pickTowerName]._reinforce2Lv += 1;
        UserData._myTowerData[UICursorData._pickTowerName]._obtainNum -= reinforce2NeedNum;

        reinforceTower();
    }
    void reinforceTower()
    {
        refreshTowerPopupData(null, true);
        // A deck number of 0 or less gives an index below 0 and skips the stage update. A deck
        // number of 2 reinitialises _equipTowerEn[1].
        int _pickDecked = UserData._myTowerData[UICursorData._pickTowerName]._myDeckNum - 1;
        int _tLv = UserData._myTowerData[UICursorData._pickTowerName]._myLv;
        int _eLv = UserData._myTowerData[UICursorData._pickTowerName]._enhanceLv;
        int _rLv1 = UserData._myTowerData[UICursorData._pickTowerName]._reinforce1Lv;
        int _rLv2 = UserData._myTowerData[UICursorData._pickTowerName]._reinforce2Lv;

        if (_pickDecked > -1)
            GameSceneClass._gMGGame._gStageManager._equipTowerEn[_pickDecked].initTower(_tLv, _eLv, _rLv1, _rLv2);

        if (_towerBtnObj != null)
            _towerBtnObj.updateTowerData();

        // The whole tower dictionary is saved under _myTowerData after each reinforce.
        PlayerPrefEx.setDic<ePrefabs, TowerData>("_myTowerData", UserData._myTowerData);

        MGSound._instance.playEff("gt_sfx_main_levelup");
    }
}
