/*
 * Shows the first reward of gold, wood and ore, read from the first reward table row, and grants
 * it when closed. Start pushes the top bar behind the popup, and OnDisable brings the bar back to
 * the front. Closing credits the three amounts, stores the claim flag in player prefs, hides the
 * popup, starts the bowman level-up tutorial notice and refreshes upgrade prices.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPopupFirstReward : MonoBehaviour
{
	private StringBuilder _mySb;

	public Button _closeBtn;

	public Text _goldRewardText;

	public Text _woodRewardText;

	public Text _OreRewardText;

	private void Awake()
	{
		this._mySb = new StringBuilder();
		this._closeBtn.onClick.RemoveAllListeners();
		this._closeBtn.onClick.AddListener(delegate()
		{
			this.btnClose();
		});
	}

	private void OnEnable()
	{
		this._goldRewardText.text = DBLoader.rewardDts[0].FirstRewards[0].ToString();
		this._woodRewardText.text = DBLoader.rewardDts[0].FirstRewards[1].ToString();
		this._OreRewardText.text = DBLoader.rewardDts[0].FirstRewards[2].ToString();
	}

	private void OnDisable()
	{
		GameSceneClass._gTopBarUiRoot.transform.SetAsLastSibling();
	}

	private void Start()
	{
		GameSceneClass._gTopBarUiRoot.transform.SetAsFirstSibling();
	}

	public void btnClose()
	{
		GameSceneClass._gUiCurrency.UpdateGold(DBLoader.rewardDts[0].FirstRewards[0], true);
		GameSceneClass._gUiCurrency.UpdateWood(DBLoader.rewardDts[0].FirstRewards[1], true, false);
		// The third reward value is shown on the ore label but is credited through UpdateJewel.
		GameSceneClass._gUiCurrency.UpdateJewel(DBLoader.rewardDts[0].FirstRewards[2], true, false);
		MGSound._instance.playEff("fx_click_02", 1f, false);
		UserData._FirstReward = 1;
		PlayerPrefEx.setInt("_FirstReward", UserData._FirstReward);
		base.gameObject.SetActive(false);
		GameSceneClass._gLobbyUiRoot._notifyPopupObj.setTutorialData(eTutorialKind.BowmanLvup);
		GameSceneClass._gLobbyUiRoot.refreshUpgradePrice();
	}
}
