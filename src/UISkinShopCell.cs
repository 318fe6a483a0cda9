/*
 * Represents one skin entry in the skin shop. UISkinShopPopup calls SetCell, which fills name,
 * price, abilities and preview, then sets button states and price color. Buying spends gold, wood
 * and jewel, or ad views, depending on NeedIndex. Buying and equipping call the popup's
 * OnClickSkin, which rebuilds every cell so ownership and equipped state are read again from
 * UserSkinData. A red price is the flag OnClickBuy checks to refuse a purchase.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;
using GameDataEditor;

public class UISkinShopCell : MonoBehaviour
{
	public SkeletonGraphic[]	_spine;
	public Image				_imgNeedIcon;
	public Image				_imgBase;
	public Text					_txtName;
	public Text					_txtPrice;
	public Text					_txtAbil1;
	public Text					_txtAbil2;
	public Text					_txtWave;
	public GameObject			_goLock;
	public GDESkinShopData		_skinData = null;
	public Button				_btnBuy;
	public Button				_btnEq;
	public Button				_btnUnEq;
	public Image 				_buyImg;

	//광고
	private bool	_bLoadedAds = false;
	
	//스킨샵 팝업
	private UISkinShopPopup		_uiSkinPopup = null;
	
	//-----------------------
	//초기화
	private void Awake()
	{
		_spine[0].gameObject.SetActive(false);
		_btnBuy.onClick.AddListener(() => { OnClickBuy(); });
		_btnEq.onClick.AddListener(() => { OnClickEq(); });
	}

	/// <summary>
	/// Runs while ad views remain and no ad has yet been found ready. One remaining view needs a
	/// rewarded ad and more views need an interstitial. Once that ad is loaded the button turns
	/// green and _bLoadedAds stops further checks.
	/// </summary>
	private void Update()
	{
		if(UserSkinData._adsCntDic[_skinData.Index] > 0)
		{
			if(_bLoadedAds == false)
			{
				bool isLoaded = false;

				if(UserSkinData._adsCntDic[_skinData.Index] == 1)
				{
					if(AdNetworkManager.instance.IsRwdAdLoaded())
					{
						isLoaded = true;
					}
				}
				else
				{
					if(AdNetworkManager.instance.IsInterstitialAdLoaded())
					{
						isLoaded = true;
					}
				}

				if(isLoaded == false)
				{
					_buyImg.sprite = MGRes.instance._grayBtn;
					_bLoadedAds = false;
				}
				else
				{
					_buyImg.sprite = MGRes.instance._greenBtn;
					_bLoadedAds = true;
				}
			}
		}
	}

	//----------------------
	//능력치 설정
	public void SetAbillText()
	{
		// Ability indices 1 and 3 get a leading "+". The localized ability format then takes the
		// suffix and the value, or only the value when there is no suffix. The text is cleared
		// when no ability data exists.
		GDEAbiltiesData abilData1 = DBLoader.GetAbilData(_skinData.AbilitiesIndex1);
		GDEAbiltiesData abilData2 = DBLoader.GetAbilData(_skinData.AbilitiesIndex2);
		GDESuffixData suffixData1 = DBLoader.GetSuffixData(_skinData.SuffixIndex1);
		GDESuffixData suffixData2 = DBLoader.GetSuffixData(_skinData.SuffixIndex2);
		
		//어빌리티 번호가 1 혹은 3일 때 반대로
		if(_skinData.AbilitiesIndex1 == 1 || _skinData.AbilitiesIndex1 == 3) { _txtAbil1.text = "+"; }
		else													 			 { _txtAbil1.text = string.Empty; }

		if(_skinData.AbilitiesIndex2 == 1 || _skinData.AbilitiesIndex2 == 3) { _txtAbil2.text = "+"; }
		else													 			 { _txtAbil2.text = string.Empty; }

		//어빌리티 텍스트 설정
		if(abilData1 != null)
		{
			if(suffixData1 != null)	
			{
				_txtAbil1.text += string.Format(TextLoader.GetLocalizedText(eLocalTextType.ABLITI, _skinData.AbilitiesIndex1),
				TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _skinData.SuffixIndex1),
				_skinData.AbilitiesValue1);
			}
			else
			{
				_txtAbil1.text += string.Format(TextLoader.GetLocalizedText(eLocalTextType.ABLITI, _skinData.AbilitiesIndex1),
				_skinData.AbilitiesValue1);
			}
		}
		else
		{
			_txtAbil1.text = string.Empty;
		}

		if(abilData2 != null)
		{
			if(suffixData2 != null)	
			{
				_txtAbil2.text += string.Format(TextLoader.GetLocalizedText(eLocalTextType.ABLITI, _skinData.AbilitiesIndex2),
				TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _skinData.SuffixIndex2),
				_skinData.AbilitiesValue2);
			}
			else
			{
				_txtAbil2.text += string.Format(TextLoader.GetLocalizedText(eLocalTextType.ABLITI, _skinData.AbilitiesIndex2),
				_skinData.AbilitiesValue2);
			}
		}
		else
		{
			_txtAbil2.text = string.Empty;
		}
	}

	//---------------------
	//재화에 따른 텍스트 색상
	public void SetTextColor()
	{
		// Red price text grays the buy button below and blocks OnClickBuy. A NeedIndex of -1 hides
		// the buy button instead.
		switch(_skinData.NeedIndex)
		{
			//보유 불가능한 가격일 때
			case -1:
			{
				_btnBuy.gameObject.SetActive(false);
				break;
			}
			//골드 비교
			case 0:
			{
				if(_skinData.NeedValue > UserData._myRealGold)
				{
					_txtPrice.color = Color.red;
				}
				else
				{
					_txtPrice.color = Color.white;
				}
				break;
			}
			//ADS
			case 3:
			{
				// No views left gives red. Otherwise the price is white only when the previous
				// index's skin has no views left or is owned. If the previous index has no ad
				// entry, the color is not changed.
				if(UserSkinData._adsCntDic[_skinData.Index] == 0)
				{
					_txtPrice.color = Color.red;
				}
				//보유한 이전 스킨 0일 때
				else if(UserSkinData._adsCntDic.ContainsKey(_skinData.Index - 1) == true)
				{
					if (UserSkinData._adsCntDic[_skinData.Index - 1] == 0 ||
						UserSkinData.GetUpgradeCnt(_skinData.Index - 1) == 1)
					{
						_txtPrice.color = Color.white;
					}
					else
					{
						_txtPrice.color = Color.red;
					}
				}

				break;
			}
			//우드 + 젬
			case 5:
			{
				// Wood and jewel must each cover NeedValue, since buying takes that amount from
				// both.
				if(_skinData.NeedValue > UserData._myWood || _skinData.NeedValue > UserData._myJewel)
				{
					_txtPrice.color = Color.red;
				}
				else
				{
					_txtPrice.color = Color.white;
				}
				break;
			}
		}

		if(_txtPrice.color == Color.red)
		{
			_btnBuy.image.sprite = MGRes.instance._grayBtn;
		}
	}

	/// <summary> 스킨을 구매하였는지 여부에 따른 버튼관리</summary>
	public void SetBtnActive()
	{
		//해금 스킨일 때
		if(UserSkinData.GetUpgradeCnt(_skinData.Index) == 1)
		{
			// An upgrade count of 1 marks an owned skin. The unequip button shows only on the skin
			// equipped in the popup's current slot.
			_btnBuy.gameObject.SetActive(false);
		}
		else
		{
			_btnBuy.gameObject.SetActive(true);
		}

		//현재 장착한 스킨일 때 버튼 설정
		if(UserSkinData._eqDataList[_uiSkinPopup._selectIdx] == _skinData.Index)
		{
			_btnUnEq.gameObject.SetActive(true);
		}
		else
		{
			_btnUnEq.gameObject.SetActive(false);
		}
	}

	//-------------------------
	//스킨 설정
	public void SetCell(GDESkinShopData skinData, UISkinShopPopup uiSkin)
	{
		_skinData = skinData;
		_uiSkinPopup = uiSkin;
		SetBtnActive();
		// The buy sprite is reset to green before SetTextColor, which may gray it again. Ad skins
		// show their remaining view count as the price.
		_btnBuy.image.sprite =	MGRes.instance._greenBtn;
		_goLock.SetActive(false);

		SetAbillText();
		SetSpine(skinData);
		_txtName.text = TextLoader.GetLocalizedText(eLocalTextType.SKINSHOP, _skinData.Index);
		_txtPrice.text = _skinData.NeedIndex == 3 ? string.Format(Global.getText("UI_ADS_LEFT"), UserSkinData._adsCntDic[_skinData.Index]) : _skinData.NeedValue.ToString();
		_imgNeedIcon.sprite = MGRes.instance.GetItemSprite(skinData.NeedIndex);
		SetTextColor();
	}

	//유닛 설정
	public void SetSpine(GDESkinShopData skinData)
	{
		int typeIdx = GetTypeIndex(skinData.Type);

		// Slot 0 is never toggled here and stays hidden after Awake; a type index of 0 shows the
		// base image instead of a Spine.
		for(int i = 0; i < _spine.Length; i++)
		{
			//0번째 스파인은 건들지 않는다
			if(i == 0) { continue; }
			
			_spine[i].gameObject.SetActive(typeIdx == i);
		}
		
		//본진스킨일 때
		if (typeIdx == 0)
		{
			_imgBase.gameObject.SetActive(true);
			_imgBase.sprite = MGRes.instance.GetBaseSprite(skinData.SpineName);
		}
		//스파인일 때
		else
		{
			_imgBase.gameObject.SetActive(false);
			
			_spine[typeIdx].startingAnimation = skinData.SpineName;
			_spine[typeIdx].initialSkinName = skinData.SkinName;
			_spine[typeIdx].startingLoop = true;
			_spine[typeIdx].Initialize(true);
			_spine[typeIdx].gameObject.SetActive(false);
			_spine[typeIdx].gameObject.SetActive(true);
		}
	}

	public int GetTypeIndex(string type)
	{
		// Maps a skin type to its slot: base 0, minions 1 to 4, anything else -1. UISkinShopPopup
		// keeps the same table to filter cells, so the two must stay in step.
		switch(type)
		{
			case "BaseBlank":		return 0;
			case "MinionHumanBow":	return 1;
			case "MinionHumanSword":return 2;
			case "MinionHumanBomb":	return 3;
			case "MinionCatapult":	return 4;
		}

		return -1;
	}
	//--------------------------
	//구매버튼 클릭
	public void OnClickBuy()
	{
		// The purchase stops on missing data, a red price, or a gray button, which Update sets
		// while the needed ad is not loaded.
		if(_skinData == null) { return; }
		if(_txtPrice.color == Color.red) { return; }
		if(_btnBuy.image.sprite == MGRes.instance._grayBtn) { return; }

		switch(_skinData.NeedIndex)
		{
			//골드
			case 0:
			{
				GameSceneClass._gUiCurrency.UpdateGold(-_skinData.NeedValue, true);
				UserSkinData.SetUpgradeCnt(_skinData.Index);
				break;
			}
			//광고
			case 3:
			{
				// With one view left, a loaded rewarded ad is shown and rewardDone unlocks the
				// skin; the break skips the decrement. Earlier views use interstitials, requesting
				// one and returning when none is loaded. Three views count down 3, 2, 1, then the
				// reward ad unlocks the skin and sets 0.
				if(UserSkinData._adsCntDic[_skinData.Index] == 1)
				{
					if(AdNetworkManager.instance.IsRwdAdLoaded() == false) { return; }
					AdNetworkManager.instance.ShowRewardAd("Skin", 1, rewardDone);
					break;
				}
				else
				{
					if(AdNetworkManager.instance.IsInterstitialAdLoaded() == false) { AdNetworkManager.instance.RequestInterstitial(); return; }
					AdNetworkManager.instance.ShowInterstitialAd();
				}

				// Interstitial views only lower and save the count, clamped at 0. They never
				// unlock the skin.
				UserSkinData._adsCntDic[_skinData.Index]--;

				if(UserSkinData._adsCntDic[_skinData.Index] <= 0)
				{
					UserSkinData._adsCntDic[_skinData.Index] = 0;
				}

				UserSkinData.SaveAdsCntData();

				break;
			}
			//우드 젬 동시
			case 5:
			{
				GameSceneClass._gUiCurrency.UpdateWood(-_skinData.NeedValue, true);
				GameSceneClass._gUiCurrency.UpdateJewel(-_skinData.NeedValue, true);
				UserSkinData.SetUpgradeCnt(_skinData.Index);
				break;
			}
		}

		// Rebuilds every cell of the current tab so prices and buttons reflect the purchase.
		_uiSkinPopup.OnClickSkin(_uiSkinPopup._selectIdx);
	}

	//광고 시청 완료 시
	private void rewardDone()
	{
		UserSkinData._adsCntDic[_skinData.Index] = 0;
		UserSkinData.SaveAdsCntData();
		UserSkinData.SetUpgradeCnt(_skinData.Index);
		_uiSkinPopup.OnClickSkin(_uiSkinPopup._selectIdx);
		// The log id is the type slot plus 11: a bow minion skin (slot 1) logs 12.
		GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(GetTypeIndex(_skinData.Type) + 11, _skinData.AdsCnt);
	}
	//------------------------
	//장착 버튼 클릭
	public void OnClickEq()
	{
		// Slot 0 updates the lobby base image, and other slots reload the lobby Spine. The choice
		// is then saved, the tab rebuilt, and team skin and item data reinitialised so it takes
		// effect.
		if(_uiSkinPopup._selectIdx != 0)
		{
			_uiSkinPopup._lobbySpineList[_uiSkinPopup._selectIdx].startingAnimation = _skinData.SpineName;
			_uiSkinPopup._lobbySpineList[_uiSkinPopup._selectIdx].initialSkinName = _skinData.SkinName;
			_uiSkinPopup._lobbySpineList[_uiSkinPopup._selectIdx].Initialize(true);
			_uiSkinPopup._lobbySpineList[_uiSkinPopup._selectIdx].gameObject.SetActive(false);
			_uiSkinPopup._lobbySpineList[_uiSkinPopup._selectIdx].gameObject.SetActive(true);
		}
		else
		{
			_uiSkinPopup._imgLobbyBase.sprite = MGRes.instance.GetBaseSprite(_skinData.SpineName);
		}
		
		_uiSkinPopup._lobbyTxtNameList[_uiSkinPopup._selectIdx].text = _txtName.text;
		
		UserSkinData._eqDataList[_uiSkinPopup._selectIdx] = _skinData.Index;
		UserSkinData.SaveEqData();
		_uiSkinPopup.OnClickSkin(_uiSkinPopup._selectIdx);

		GameSceneClass._gMGGame._gTeamManager.InitMySkinData();
		GameSceneClass._gMGGame._gTeamManager.InitMyTeamItemData();
		GameSceneClass._gLobbyUiRoot.refreshGate();
	}
}
