/*
 * Shows the refund for removing an owned tower, then applies the removal. When the popup is
 * enabled, it loads the picked tower's Spine art and chooses divisors from the tower's star grade.
 * It then computes the gold, wood, ore and enhance-stone refunds and displays them. The remove
 * button destroys the tower's lobby grid object, clears its deck slot, resets and saves its data,
 * and closes the popups. It then credits the refunds that were computed when the popup was
 * enabled. The refund fields connect OnEnable and btnRemove, so the popup must be enabled before a
 * removal.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupTowerRemove : UIPopup {
    private StringBuilder _mySb;
    public Text _goldText;
    public Text _woodText;
    public Text _oreText;
    public Text _enhanceStoneText;
    public Spine.Unity.SkeletonGraphic picSkelGrap;
    public Button _removeBtn;
    public Button _closeBtn;
    private int rewardGold;
    private int rewardWood;
    private int rewardOre;
    private int rewardEnhanceStone;
    private TowerData _towerDt;
    /// <summary>
    /// These divisors start at the grade-1 values. A star grade outside 1–3 keeps whatever divisors
    /// the previous opening set.
    /// </summary>
    private int GOLD_STD_VAL = 2;
    private int WOOD_STD_VAL = 10;
    private int ORE_STD_VAL = 10;
    private int ENHANCESTONE_STD_VAL = 2;

    public override void Awake()
    {
        base.Awake();

        _mySb = new StringBuilder();

        _removeBtn.onClick.RemoveAllListeners();
        _removeBtn.onClick.AddListener(() => btnRemove());
    }

    public override void OnEnable()
    {
        base.OnEnable();

        picSkelGrap.startingAnimation = "Idle";
        picSkelGrap.startingLoop = true;
        picSkelGrap.skeletonDataAsset = Global._SSdDic[UICursorData._pickTowerName.ToString()];
        picSkelGrap.Initialize(true);
        // Turning the object off and back on re-enables the graphic after Initialize, so it shows
        // the new skeleton playing the looping Idle animation.
        picSkelGrap.gameObject.SetActive(false);
        picSkelGrap.gameObject.SetActive(true);

        _towerDt = UserData._myTowerData[UICursorData._pickTowerName];

        if (_towerDt._starGrade == 1)
        {
            GOLD_STD_VAL = 2;
            WOOD_STD_VAL = 10;
            ORE_STD_VAL = 10;
            ENHANCESTONE_STD_VAL = 2;
        }
        else if (_towerDt._starGrade == 2)
        {
            GOLD_STD_VAL = 2;
            WOOD_STD_VAL = 5;
            ORE_STD_VAL = 5;
            ENHANCESTONE_STD_VAL = 2;
        }
        else if (_towerDt._starGrade == 3)
        {
            GOLD_STD_VAL = 2;
            WOOD_STD_VAL = 2;
            ORE_STD_VAL = 2;
            ENHANCESTONE_STD_VAL = 2;
        }

        rewardGold = rewardWood = rewardOre = rewardEnhanceStone = 0;

        // All refunds use integer division. For example, an upgrade cost of 150 gives 75 gold at
        // any grade, because every grade uses a gold divisor of 2.
        rewardGold = _towerDt._upgradeCost / GOLD_STD_VAL;

        int cost_first = DBLoader.upgradeDts[(int)eUpgradeType.TowerRe].CostFirst;
        // Example: reinforce levels 3 and 2 with cost_first 100 give (5*100)/2 = 250 added. Wood
        // at grade 1 is then 100/10 + 250 = 260, and at grade 3 it is 50 + 250 = 300.
        int expAdd = ((_towerDt._reinforce1Lv + _towerDt._reinforce2Lv) * cost_first) / 2;
        rewardWood = (cost_first / WOOD_STD_VAL) + expAdd;
        rewardOre = (cost_first / ORE_STD_VAL) + expAdd;

        // The stone refund rounds down, so 7 accumulated stones return 3.
        rewardEnhanceStone = UserData._myTowerData[UICursorData._pickTowerName]._accumulatedStone / ENHANCESTONE_STD_VAL;

        _goldText.text = rewardGold.ToString();
        _woodText.text = rewardWood.ToString();
        _oreText.text = rewardOre.ToString();
        _enhanceStoneText.text = rewardEnhanceStone.ToString();
    }

    private void btnRemove()
    {
        // The lobby grid must have a child named after the tower kind, or the lookup yields no
        // object.
        GameObject gridTowerObj = GameSceneClass._gLobbyUiRoot._gridTowerObj.transform.Find(_towerDt._myKind.ToString()).gameObject;
        GameObject.Destroy(gridTowerObj);
        // Unity defers Destroy until the end of the frame, so detaching takes the tower out of the
        // grid hierarchy at once, before initTowerView rebuilds the view.
        gridTowerObj.transform.SetParent(null);
        // Deck numbers are 1-based, and 0 means the tower is not in the deck, so slot N maps to
        // index N-1.
        if (_towerDt._myDeckNum > 0)
        {
            UserData._myTowerDeckList[_towerDt._myDeckNum - 1] = ePrefabs.None;
            GameSceneClass._gMGGame._gStageManager._equipTowerEn[_towerDt._myDeckNum - 1].setActive(false);
            _towerDt._myDeckNum = 0;

            UserData._myTowerData[UICursorData._pickTowerName]._myDeckNum = 0;
            // The deck list is saved only when a slot actually changed.
            PlayerPrefEx.setList("_myTowerDeckList", UserData._myTowerDeckList);
        }

        TowerData temp = UserData._myTowerData[UICursorData._pickTowerName];
        temp._bOwned = false;
        temp._myLv = 1;
        // Since _myLv is now 1, this expression reduces to the TowerEx CostFirst.
        temp._upgradeCost = DBLoader.upgradeDts[(int)eUpgradeType.TowerEx].CostFirst + (temp._myLv - 1) * DBLoader.upgradeDts[(int)eUpgradeType.TowerEx].CostIncrease;
        temp._obtainNum = 0;
        temp._myDeckNum = 0;
        temp._enhanceLv = 0;
        temp._reinforce1Lv = 0;
        temp._reinforce2Lv = 0;
        temp._enhanceNeedNum = 1;
        temp._accumulatedStone = 0;

        PlayerPrefEx.setDic("_myTowerData", UserData._myTowerData);

        // -1 clears the cursor's tower selection after the removal.
        UICursorData._pickTowerIdx = -1;

        GameSceneClass._gLobbyUiRoot.towerConViewObj.initTowerView();
        gameObject.SetActive(false);
        GameSceneClass._gLobbyUiRoot.towerDetailPopupObj.SetActive(false);
        GameSceneClass._gLobbyUiRoot.subPopupObj.SetActive(false);

        // These credits use the values from OnEnable, which reflect the tower's state before the
        // reset above.
        GameSceneClass._gUiCurrency.UpdateGold(rewardGold, true);
        GameSceneClass._gUiCurrency.UpdateWood(rewardWood, true, false);
        GameSceneClass._gUiCurrency.UpdateJewel(rewardOre, true, false);
        GameSceneClass._gUiCurrency.UpdateEnhanceStone(rewardEnhanceStone, true);

        MGSound._instance.playEff("effect_towerCrash", 1f, false);
    }

    public override void OnCloseFunc()
    {
        MGSound._instance.playEff("fx_click_02", 1f, false);
        // Making the top bar the first sibling makes it draw beneath its later siblings.
        GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();
    }
}
