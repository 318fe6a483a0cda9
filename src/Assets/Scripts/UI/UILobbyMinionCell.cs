/*
 * Drives one minion row in the lobby. It shows level, gold upgrade price, attack power and
 * enhance-stone price, and spends gold or enhance stones to raise the level or the enhance level.
 * Awake leaves the upgrade button disabled; CheckLock enables it and calls DrawCell only when
 * UserTownData reports the barrack unit for _minionType. Each purchase changes UserData, calls the
 * stage manager's LevelUpMinion, then calls DrawCell so prices and colours follow the new levels.
 * DrawCell and OnClickUpgrade repeat one gold formula, and SetEnhanceText and
 * OnClickEnhanceUpgrade repeat one stone formula, so a change to one must be mirrored in its pair.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UILobbyMinionCell : MonoBehaviour
{
	public Text _txtLv, _txtAttack, _txtPrice, _txtEnhance, _txtEnhanceLv;
	public GameObject _lockObj;
	public Button _btnUpgrade, _btnEnhance;
	public Image _imgGreenBtn;
	/// <summary>
	/// Selects which minion this cell represents; every price lookup, level read and level write in
	/// this class is keyed by it.
	/// </summary>
	public ePrefabs _minionType;

	/// <summary>
	/// Set by OnClickLockBtn and cleared 0.3 seconds later, so further clicks inside that window do
	/// not reopen the town view.
	/// </summary>
	bool _lockBtn;
	/// <summary>
	/// Stays false until one second after OnEnable, and OnClickLockBtn ignores clicks until then.
	/// </summary>
	bool _btnEnable;
	int _btnCnt;
	void Awake()
	{
		// Replaces the inspector values of _btnUpgrade and _imgGreenBtn with the components on
		// this same object. Both start disabled so the row reads as locked until CheckLock unlocks
		// it.
		_btnUpgrade = GetComponent<Button> ();
		_imgGreenBtn = GetComponent<Image> ();

		_imgGreenBtn.enabled = false;
		_btnUpgrade.enabled = false;

		_txtAttack.text = string.Empty;
		_txtLv.text = "0";
		_txtEnhanceLv.text = "0";

		_btnUpgrade.onClick.RemoveAllListeners ();
		_btnEnhance.onClick.RemoveAllListeners ();

		_btnUpgrade.onClick.AddListener (() => { OnClickUpgrade (); });
		_btnEnhance.onClick.AddListener (() => { OnClickEnhanceUpgrade (); });

	}

	void OnEnable()
	{
		// CheckLock runs 0.1 seconds after enabling instead of immediately, and the lock button
		// starts accepting clicks one second after enabling.
		Util.CallFuncAfterTime (0.1f, () => 
			{
				CheckLock ();
			});
		Util.CallFuncAfterTime (1f, () =>
			{
				_btnEnable = true;
			});
	}

	public ePrefabs GetMinionType()
	{
		return _minionType;
	}

	/// <summary>
	/// Recomputes the gold upgrade price from the current level. When _myRealGold is below it, the
	/// price is red and the button gray; otherwise the price is white and the button green.
	/// SetEnhanceText then does the same for the enhance-stone price.
	/// </summary>
	public void DrawCell()
	{
		_txtLv.text =  $"{UserData.GetMinionLevel(_minionType)}";

		// Minion types not listed in the switch keep index 0 and read the first upgrade row.
		int graphicIdx = 0;
		switch (_minionType) 
		{
		case ePrefabs.MinionHumanBow:   graphicIdx = (int)eGraphicData.BowMan;break;
		case ePrefabs.MinionHumanSword: graphicIdx = (int)eGraphicData.FootMan;break;
		case ePrefabs.MinionHumanBomb:  graphicIdx = (int)eGraphicData.Bomber;break;
		case ePrefabs.MinionCatapult:   graphicIdx = (int)eGraphicData.Catapult;break;
		}

		int costFirst = DBLoader.upgradeDts [graphicIdx].CostFirst;
		int costIncrease = DBLoader.upgradeDts [graphicIdx].CostIncrease;

		float levelMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Upg_first];
		// dotGrade counts completed blocks of ten levels, and the int square is divided by a
		// float. Example: level 25 gives dotGrade 2; with costFirst 100, costIncrease 10, levelMul
		// 1 and gradeMul 2, the price is 100 + 10*1*(4/2 + 2) = 140. Levels 0 to 9 cost exactly
		// costFirst.
		int dotGrade = UserData.GetMinionLevel (_minionType) / 10;
		float gradeMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Upg_last];
		int upgradePrice = (int)Math.Round(costFirst + (costIncrease * levelMul * ( (dotGrade*dotGrade) / gradeMul + dotGrade)));

		if (UserData._myRealGold < upgradePrice) 
		{
			_txtPrice.color = Color.red;
			_btnUpgrade.image.sprite = MGRes.instance._grayBtn;
		}		
		else 
		{
			_txtPrice.color = Color.white;
			_btnUpgrade.image.sprite = MGRes.instance._greenBtn;
		}
		_txtPrice.text = Util.GetThousandCommaText(upgradePrice);

		// Attack text is filled only while the game and its stage manager exist. Otherwise it
		// keeps its previous value, which on the first draw is the empty string set in Awake.
		if( GameSceneClass._gMGGame != null &&  GameSceneClass._gMGGame._gStageManager != null )
		{
			_txtAttack.text = Util.GetNumberByKMBT( GameSceneClass._gMGGame._gStageManager.GetMinionAttackPower( _minionType ) );
		}

		SetEnhanceText();
	}

	/// <summary>
	/// Does nothing while the object is inactive or _imgGreenBtn is null. When the barrack check
	/// fails, the cell stays as it is, and nothing here locks a cell again once it is unlocked.
	/// </summary>
	public void CheckLock()
	{
		if ( !this.gameObject.activeSelf || _imgGreenBtn == null)
			return;
		
		if (UserTownData.GetBarrackUnitCheck (_minionType)) 
		{
			if (_lockObj != null)
				_lockObj.SetActive (false);

			_imgGreenBtn.enabled = true;
			_btnUpgrade.enabled = true;

			DrawCell ();
		}
	}
	/// <summary>
	/// Recomputes the same price as DrawCell instead of reading the label, and returns silently
	/// when gold is short. On success it plays a coin sound, subtracts the price through the
	/// currency UI, and raises the level by one. It then notifies the stage manager and refreshes
	/// this cell, the level-up button and the lobby board colours.
	/// </summary>
	public void OnClickUpgrade()
	{
		// 금화확인
		int graphicIdx = 0;
		switch (_minionType) 
		{
		case ePrefabs.MinionHumanBow:   graphicIdx = (int)eGraphicData.BowMan;break;
		case ePrefabs.MinionHumanSword: graphicIdx = (int)eGraphicData.FootMan;break;
		case ePrefabs.MinionHumanBomb:  graphicIdx = (int)eGraphicData.Bomber;break;
		case ePrefabs.MinionCatapult:   graphicIdx = (int)eGraphicData.Catapult;break;
		}
        
		int costFirst = DBLoader.upgradeDts [graphicIdx].CostFirst;
		int costIncrease = DBLoader.upgradeDts [graphicIdx].CostIncrease;

		float levelMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Upg_first];
		int dotGrade = UserData.GetMinionLevel (_minionType) / 10;
		float gradeMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Upg_last];
		int upgradePrice = (int)Math.Round(costFirst + (costIncrease * levelMul * ( (dotGrade*dotGrade) / gradeMul + dotGrade)));

		if (UserData._myRealGold < upgradePrice) {
			return;
		}
		
		//gold -
		MGSound.instance.playEff("effect_etc_coin", 1, false);
		GameSceneClass._gUiCurrency.UpdateGold (-upgradePrice, true);

		// lv++
		UserData.SetMinionLevel (_minionType, UserData.GetMinionLevel (_minionType) + 1);

		// For archers, an extra bow man is created using UserData._BowManData.lv, which is read
		// after SetMinionLevel has raised the level.
		if (_minionType == ePrefabs.MinionHumanBow) 
		{
			//궁수
			GameSceneClass._gMGGame._gStageManager.createOneBowMan (UserData._BowManData.lv);
		}
		GameSceneClass._gMGGame._gStageManager.LevelUpMinion (_minionType);
		DrawCell ();
		GameSceneClass._gLevelUpBtn.SettingTextColor ();
		GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor ();
	}


	void OnCallBackEnd()
	{
		_btnCnt = 0;
	}

	/// <summary>
	/// Applies a batch level-up whose price and level count come from the shared _gLevelUpBtn: it
	/// subtracts _priceLv10 gold and adds _upCnt10 levels, with no gold check here. Archers and
	/// footmen get their skins refreshed. The popup closes only when _upCnt10 is not 10, so a full
	/// ten-level step leaves it open.
	/// </summary>
	void OnCallbackLv10()
	{
		//gold -
		GameSceneClass._gUiCurrency.UpdateGold (-GameSceneClass._gLevelUpBtn._priceLv10, true);

		// lv++ 로컬
		UserData.SetMinionLevel (_minionType, UserData.GetMinionLevel (_minionType) +  GameSceneClass._gLevelUpBtn._upCnt10);
				
		if (_minionType == ePrefabs.MinionHumanBow) 
		{
			GameSceneClass._gMGGame._gStageManager.UpdateBowManSkin ();
		}

		GameSceneClass._gMGGame._gStageManager.LevelUpMinion (_minionType);

		if (_minionType == ePrefabs.MinionHumanSword) 
		{
			GameSceneClass._gMGGame._gStageManager.UpdateFootManSkin ();
		}
				
		DrawCell ();
		GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor ();

		if (GameSceneClass._gLevelUpBtn._upCnt10 != 10) 
		{
			GameSceneClass._gLevelUpBtn.OnClose ();
		}
	}

	/// <summary>
	/// Same sequence as OnCallbackLv10 using _priceLv100 and _upCnt100, except that it always
	/// closes the level-up popup afterwards.
	/// </summary>
	void OnCallbackLv100()
	{
		//gold -
		GameSceneClass._gUiCurrency.UpdateGold (-GameSceneClass._gLevelUpBtn._priceLv100, true);

		// lv++ 로컬
		UserData.SetMinionLevel (_minionType, UserData.GetMinionLevel (_minionType) +  GameSceneClass._gLevelUpBtn._upCnt100);
				
		if (_minionType == ePrefabs.MinionHumanBow) 
		{	
			GameSceneClass._gMGGame._gStageManager.UpdateBowManSkin ();
		}

		GameSceneClass._gMGGame._gStageManager.LevelUpMinion (_minionType);

		if (_minionType == ePrefabs.MinionHumanSword) {
			GameSceneClass._gMGGame._gStageManager.UpdateFootManSkin ();
		}
				
		DrawCell ();
		GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor ();

		GameSceneClass._gLevelUpBtn.OnClose ();
	}

	//강화 텍스트
	void SetEnhanceText()
	{
		// Computes the enhance-stone price from the current enhance level and shows it with the
		// enhance level. It picks the enhance sprite when _myRealEnhanceStone covers the price and
		// the gray sprite otherwise.
		MinionData minionData  = UserData.GetMinionData (_minionType);
        
		int graphicIdx = 0;
		switch (_minionType) 
		{
		case ePrefabs.MinionHumanBow:   graphicIdx = (int)eGraphicData.BowMan;break;
		case ePrefabs.MinionHumanSword: graphicIdx = (int)eGraphicData.FootMan;break;
		case ePrefabs.MinionHumanBomb:  graphicIdx = (int)eGraphicData.Bomber;break;
		case ePrefabs.MinionCatapult:   graphicIdx = (int)eGraphicData.Catapult;break;
		}
		int valA = DBLoader.rewardDts [0].EhnValA[graphicIdx];
		int valB = DBLoader.rewardDts [0].EhnValB[graphicIdx];
		
		float levelMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Ehn_first];
		// Same grade formula as the gold price, but driven by enhanceLv and by this minion's
		// EhnValA and EhnValB entries.
		int dotGrade = UserData.GetMinionData (_minionType).enhanceLv / 10;
		float gradeMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Ehn_last];
		double enhancePrice = (int)Math.Round(valA + (valB * levelMul * ( (dotGrade*dotGrade) / gradeMul + dotGrade)));
		// The rounded base price is scaled by the lab building's upgrade count and rounded up.
		// Example: base 200, count 3 and UpgradeVal 0.1 give 200 * 1.3 = 260.
		int vUpgradePrice = (int)Math.Ceiling(enhancePrice * (1 + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));
		_txtEnhance.text = Util.GetNumberByKMBT( vUpgradePrice );
		
		_txtEnhanceLv.text = $"{minionData.enhanceLv}";

		if (UserData._myRealEnhanceStone >= vUpgradePrice)
		{
			_btnEnhance.GetComponent<Image>().sprite = MGRes.instance._enhanceBtn;
			_txtEnhance.color = Color.white;
		}
		else
		{
			_btnEnhance.GetComponent<Image>().sprite = MGRes.instance._grayBtn;
			_txtEnhance.color = Color.red;
		}
	}

	/// <summary>
	/// Repeats SetEnhanceText's price calculation and returns silently when stones are short.
	/// Otherwise it raises enhanceLv on the MinionData obtained from UserData before calling
	/// SetMinionData for this type. In between it subtracts the stones, and afterwards it notifies
	/// the stage manager, redraws the cell and plays the level-up sound.
	/// </summary>
	public void OnClickEnhanceUpgrade()
	{
		MinionData minionData  = UserData.GetMinionData (_minionType);

		// 강화석 확인
        
		int graphicIdx = 0;
		switch (_minionType) 
		{
		case ePrefabs.MinionHumanBow:   graphicIdx = (int)eGraphicData.BowMan;break;
		case ePrefabs.MinionHumanSword: graphicIdx = (int)eGraphicData.FootMan;break;
		case ePrefabs.MinionHumanBomb:  graphicIdx = (int)eGraphicData.Bomber;break;
		case ePrefabs.MinionCatapult:   graphicIdx = (int)eGraphicData.Catapult;break;
		}
		int valA = DBLoader.rewardDts [0].EhnValA[graphicIdx];
		int valB = DBLoader.rewardDts [0].EhnValB[graphicIdx];
		
		float levelMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Ehn_first];
		int dotGrade = UserData.GetMinionData (_minionType).enhanceLv / 10;
		float gradeMul = DBLoader.rewardDts [0].UpgradeVal[(int)eRewardData.Ehn_last];
		double enhancePrice = (int)Math.Round(valA + (valB * levelMul * ( (dotGrade*dotGrade) / gradeMul + dotGrade)));
		int vUpgradePrice = (int)Math.Ceiling(enhancePrice * (1 + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

		if (UserData._myRealEnhanceStone < vUpgradePrice) 
		{
			// 강화석이 부족합니다.
			return;
		}

		// 강화석 레벨 ++
		minionData.enhanceLv++;

		//강화석 - 
		GameSceneClass._gUiCurrency.UpdateEnhanceStone(-vUpgradePrice, true);

		// 저장
		UserData.SetMinionData (_minionType);

		// 게임 씬 연출
		GameSceneClass._gMGGame._gStageManager.LevelUpMinion (_minionType);

		// UI 그림 다시 그림
		DrawCell ();

		//사운드 재생
		MGSound._instance.playEff("gt_sfx_main_levelup", 1, false);
		GameSceneClass._gLobbyUiRoot.RefreshBoardTextColor ();
	}

	/// <summary>
	/// Opens the town view with the barrack info, but only once _btnEnable is true, no accepted
	/// click happened in the last 0.3 seconds, and _TownOpen is at least 1.
	/// </summary>
	public void OnClickLockBtn()
	{
		if (!_btnEnable)
			return;
		
		// Every call past the _btnEnable check schedules the reset, even one that opens nothing,
		// so _lockBtn clears 0.3 seconds after each such click.
		Util.CallFuncAfterTime (0.3f, () => { _lockBtn = false; });
		
		if (!_lockBtn &&  UserData._TownOpen >= 1 ) 
		{
			_lockBtn = true;

			GameSceneClass._gTownSubUi.changeTown ();

			GameSceneClass._gTownUiRoot.OnShowBldgInfo ("bldg_barrack", true);
		}
	}

}
