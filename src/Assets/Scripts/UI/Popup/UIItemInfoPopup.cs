/*
 * Shows a popup that stays across scene loads, with details for one item, and drives its
 * enhancement and identification. ShowItemPopup picks a display mode in _typeIdx (0 enhanceable
 * equipment, 1 gem, 2 unidentified), fills in cost, success rate, name and option lines, then
 * calls LayoutActive to show the matching layout. Enhancing spends stones, rolls against
 * _upgradePercent and redraws the popup on success. Identifying runs a DOTween sequence guarded by
 * _tweening; IdentifyComplete then charges gold, rolls options with SetOption and redraws. The
 * click handlers read _item, _typeIdx, _upgradePercent and _cell as ShowItemPopup left them, so
 * ShowItemPopup must run first.
 */
using System;
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

public class UIItemInfoPopup : UIPopup
{
	/// <summary>
	/// Item currently displayed. Set by ShowItemPopup and read by every click handler.
	/// </summary>
	public Item _item;

	public Image[] _imgList; // 0 일반, 1 보석, 2 미식별	
	public Text[] _txtName;

	public Text[] _ratingStarList;   // 별
	public Text[] _txtOptionList; // 0 그이외, 1 세피(Prefix), 2~5 2~5옵션(등급에 따라 다름)	
	public Text[] _txtGemOptionList;

	public Text _txtType; // 종류(무기, 장비, 악세서리, 보석)
	public Text _txtNeedStone; // 강화에 필요한 강화석 수치	
	public Text _txtPercent; // 강화 확률	
	public Text _txtRating; // 보석 적용 등급
	public Text _needTowerGem; // 보석 적용 대상 텍스트
	public Text _txtIdentifyGold;

	public GameObject _enhanceBtn; // 강화 버튼	
	public GameObject[] _layout;

	/// <summary>
	/// Inventory cell that is redrawn after an enhance or identify. OnDisable clears it, so it only
	/// lives for the popup session that passed it in.
	/// </summary>
	public UIItemCell _cell;

	/// <summary>
	/// Display mode, also used as the index into _imgList and _txtName: 0 enhanceable equipment, 1
	/// gem, 2 unidentified.
	/// </summary>
	public int _typeIdx = 0;
	/// <summary>
	/// Percent from 0 to 100 that is compared with a roll in OnClickEnhance. A value of 0 makes
	/// OnClickEnhance return at once.
	/// </summary>
	public float _upgradePercent; // 강화 확률

	public Sprite _blueBg;
	public Sprite _whiteBg;
	public Sprite _goldBg;

	public ParticlePlay[] _particle; // 아이템 강화 시 파티클 0실패 1성공
	public ParticlePlay _identifyParicle;

	public Slider _slider; // 미식별 게이지
	public Image _btnImg;
	public Image _itemBg1; // 아이템배경
	public Image _itemBg2; // 아이템배경
	public Image _btnIdentify;

	/// <summary>
	/// True while the identify sequence runs. It blocks remove and identify clicks, and it lets the
	/// sequence callbacks stop early once OnCloseFunc or OnEnable has cleared it.
	/// </summary>
	bool _tweening = false;
	public Sequence _seq;

	public GameObject _identifyIcon;

	public override void OnCloseFunc()
	{
		// Stopping the sequence and clearing the flag together keeps a half-finished identify from
		// completing after the popup closes.
		_seq.Kill();
		_tweening = false;
	}
	public void OnIdentifySlider()
	{
		_tweening = true;
		_slider.gameObject.SetActive(true);
		// Gray sprite marks the identify button as busy until OnEnable restores the green one.
		_btnIdentify.sprite = MGRes.instance._grayBtn;

		_seq = DOTween.Sequence();
		// The gauge fills from its current value to 1 over 1.2 seconds. OnEnable resets it to 0
		// beforehand.
		_seq.Append(_slider.DOValue(1.0f, 1.2f).SetEase(Ease.Linear));
		// Runs when the gauge is full: reveals the item image, hides the unknown icon and plays
		// the identify effect.
		_seq.AppendCallback(() =>
		{
			if (_tweening == false)
				return;
			_slider.gameObject.SetActive(false);
			_imgList[2].color = Color.white;
			_identifyIcon.SetActive(false);
			_identifyParicle.gameObject.SetActive(true);
			_identifyParicle.playPtcl();
			MGSound._instance.playEff("00_gt_sfx_item_identify");
		});

		// Placed at 1.7 seconds, which is 0.5 seconds after the reveal, so the effect plays before
		// IdentifyComplete redraws the popup.
		_seq.InsertCallback(1.7f, () =>
		{
			if (_tweening == false)
				return;
			IdentifyComplete();
		});
	}

	public override void Awake()
	{
		// Registers this instance globally; other code reaches the popup through GameSceneClass.
		GameSceneClass._gUIItemInfoPopup = this;
		DontDestroyOnLoad(gameObject);

		_enhanceBtn.GetComponent<Button>().onClick.AddListener(
			delegate
			{
				OnClickEnhance();
			});
	}
	void OnDisable()
	{
		// Drops the cell link so a later ShowItemPopup(item) without a cell cannot refresh a stale
		// cell.
		_cell = null;
	}
	/// <summary>
	/// Resets the identify visuals each time the popup opens: particles hidden, gauge empty, button
	/// green and item image black.
	/// </summary>
	public override void OnEnable()
	{
		base.OnEnable();

		_particle[0].gameObject.SetActive(false);
		_particle[1].gameObject.SetActive(false);
		_identifyParicle.gameObject.SetActive(false);

		_slider.value = 0;
		_tweening = false;
		_btnIdentify.sprite = MGRes.instance._greenBtn;
		// Black tint hides the unidentified item's image until the identify sequence turns it
		// white.
		_imgList[2].color = Color.black;
		_identifyIcon.SetActive(true);
		_slider.gameObject.SetActive(false);
	}
	void SetRating(eRating rating)
	{
		int ive = (int) rating - 1;
		_itemBg1.color = Util.GetRatingTextColor(_item.GetRating(), false, DBLoader.GetEquipmentData(_item._iNo).Tier);    // 아이템 칸의 배경 컬러 변경
		_itemBg2.sprite = _whiteBg;
		_itemBg2.color = Util.GetRatingTextColor(_item.GetRating(), false, DBLoader.GetEquipmentData(_item._iNo).Tier);

		// Shows star i only when i < Tier. For example, Tier 3 shows stars 0, 1 and 2.
		for (int i = 0; i < _ratingStarList.Length; i++)
		{
			_ratingStarList[i].gameObject.SetActive((i <= DBLoader.GetEquipmentData(_item._iNo).Tier - 1));
		}
	}
	void SetTextColor(eRating rating)
	{
		_txtName[_typeIdx].color = Util.GetRatingTextColor(rating, true, DBLoader.GetEquipmentData(_item._iNo).Tier);
	}
	public void LayoutActive(int idx)
	{
		for (int i = 0; i < _layout.Length; i++)
			_layout[i].SetActive(idx == i);
	}

	/// <summary>
	/// Shows layout 1 first. Gems keep it, unidentified items switch to layout 2 and enhanceable
	/// equipment to layout 0 with rating colors.
	/// </summary>
	public void LayoutActive()
	{
		LayoutActive(1);                                             // 일반 장비 외의 아이템 UI 활성화
		if (_typeIdx != 1)								// 젬이 아님
		{
			if(_item._unknown)							// 미식별 아이템임
				LayoutActive(2);                                     // 미식별 아이템 UI 활성화
			else										// 일반 착용 가능 장비임
			{
				LayoutActive(0);                                     // 일반 생성이 가능한 아이템(장비) UI 활성화
				SetRating(_item.GetRating());
				SetTextColor(_item.GetRating());    
			}
		}

		// _typeIdx must already be set by ShowItemPopup, because it picks which image slot
		// receives the sprite.
		_imgList[_typeIdx].sprite = MGRes.instance.GetItemSprite(_item._iNo);
		_imgList[_typeIdx].SetNativeSize();
	}
	public void ShowItemPopup(Item item, UIItemCell cell)
	{
		_cell = cell;
		ShowItemPopup(item);
	}

	/// <summary>
	/// Works out the mode, then the costs, then activates the popup and lays it out, then fills the
	/// type, name and option texts. A null item leaves the popup unchanged.
	/// </summary>
	public void ShowItemPopup(Item item)
	{
		if (item == null)
			return;

		_item = item;
		// Cleared here because only the gem branch writes it again, so a gem's tier doesn't linger
		// on later items.
		_txtRating.text = string.Empty;

		GameDataEditor.GDEEquipmentData data = DBLoader.GetEquipmentData(item._iNo);

		// Gems are checked first, so a gem never takes the unidentified branch even if _unknown is
		// set.
		if(item.GetEquipmentType() == eEquipment.Gem)
		{
			_typeIdx = 1;
		}
		else if (_item._unknown)                                      // 미식별 아이템
		{
			_typeIdx = 2;
			// Price table is indexed by Tier - 1, so Tier 1 reads entry 0. The text turns red when
			// the price exceeds the player's gold.
			_txtIdentifyGold.text = DBLoader.itemEtcDts[0].IdentityPrice[DBLoader.GetEquipmentData(_item._iNo).Tier - 1].ToString();
			if (DBLoader.itemEtcDts[0].IdentityPrice[DBLoader.GetEquipmentData(_item._iNo).Tier - 1] > UserData._myRealGold)
				_txtIdentifyGold.color = Color.red;
			else
				_txtIdentifyGold.color = Color.white;
		}
		else                                                                    // 강화 가능한 아이템
		{
			// Stone cost is ceil(NeedPrice × (upgradeCnt + 1) × (1 + lab level × UpgradeVal)). For
			// example, NeedPrice 10, upgradeCnt 2, lab level 2 and UpgradeVal 0.5 give 10 × 3 × 2
			// = 60.
			double needEnhancementStone = System.Math.Ceiling(DBLoader.GetEquipmentData(_item._iNo).NeedPrice
				* (_item._upgradeCnt + 1)
				* (1 + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

			_txtNeedStone.text = ((int)needEnhancementStone).ToString();
			// The red check compares NeedPrice × (upgradeCnt + 1) with the stones held, without
			// the lab factor.
			if (DBLoader.GetEquipmentData(_item._iNo).NeedPrice * (_item._upgradeCnt + 1) > UserData._myRealEnhanceStone)
				_txtNeedStone.color = Color.red;
			else
				_txtNeedStone.color = Color.white;

			int level = (_item._upgradeCnt + 1);			// 강화 레벨을 반환
			#region 아이템 강화 확률에 따른 수치
			// Example: upgradeCnt 2 gives level 3 and 100 - 30 = 70 percent. From level 10 on, the
			// fixed UpgradeVal2 is used instead.
			_upgradePercent = 100 - (level * 10);		// 현재 강화 레벨에 다른 수치
			if (level >= 10)
				_upgradePercent = DBLoader.itemEtcDts[0].UpgradeVal2;
			#endregion

			_btnImg.sprite = MGRes.instance._blueBtn;			// 존재하는 버튼 스프라이트 변경
			_enhanceBtn.GetComponent<Button>().interactable = true;		// 버튼 상호작용 가능
																		// 강화 횟수 제한이 없거나
			if (data.UpgradeMaxCnt == -1)
				_txtPercent.text = string.Format(Global.getText("UI_Item_4"), (_upgradePercent));		// 강화 확률 불변
			else if (_item._upgradeCnt >= data.UpgradeMaxCnt)			// 강화 레벨이 최대를 달성한 경우,
			{
				// Zero percent makes OnClickEnhance return at once, together with the gray,
				// non-interactable button.
				_upgradePercent = 0;				// 강화 확률 불가
				_txtPercent.text = Global.getText("UI_Item_36");
				_txtNeedStone.text = "0";							// 필요한 스크롤 수 = 0

				_btnImg.sprite = MGRes.instance._grayBtn;			// 시도 버튼 비활성화
				_enhanceBtn.GetComponent<Button>().interactable = false;		// 버튼 상호작용 불가능
			}
			else
				_txtPercent.text = string.Format(Global.getText("UI_Item_4"), (_upgradePercent));		// 강화 대기 상태라면

			// Set last in this branch. The earlier steps don't depend on it.
			_typeIdx = 0;
		}

		// If the popup was inactive, activating it runs OnEnable, which resets the identify
		// visuals before LayoutActive runs.
		gameObject.SetActive(true);
		LayoutActive();

		// 아이템 유형 : 결정
		switch (item.GetEquipmentType())
		{
			case eEquipment.Weapon:
				_txtType.text = Global.getText("UI_Item_6");	// 무기
				break;
			case eEquipment.Armory:
				_txtType.text = Global.getText("UI_Item_5");	// 장비(방어구)
				break;
			case eEquipment.Accessories:
				_txtType.text = Global.getText("UI_Item_7");	// 악세사리
				break;
			case eEquipment.Gem:
				_txtType.text = Global.getText("UI_Item_15");	// 보석
				break;
			default:
				break;
		}

		// An upgraded item's name gets a leading " +N ", e.g. " +3 ".
		string prefixName = string.Empty;

		if (_item._upgradeCnt != 0)
			prefixName = string.Format(" +{0} ", _item._upgradeCnt);

		_txtName[_typeIdx].text = prefixName + TextLoader.GetLocalizedText(eLocalTextType.ITEM, _item._iNo);
		if (_typeIdx == 2)
			_txtName[_typeIdx].text = string.Format(Global.getText("UI_Item_20"), _txtName[_typeIdx].text);

		// Option 1 is the prefix line, as SetOption builds it. With more than two options and a
		// real prefix, the name becomes [+N] prefix [suffix] item name.
		if (_item._optionList.Count > 2)
		{
			if (_item._optionList[1]._etcIdx != -1)
			{
				prefixName += TextLoader.GetLocalizedText(eLocalTextType.PREFIX, _item._optionList[1]._etcIdx);

				if (_item._optionList[1]._suffixIdx != -1)
				{
					GameDataEditor.GDESuffixData suffixData = DBLoader.GetSuffixData(_item._optionList[1]._suffixIdx);
					if (suffixData != null)
						prefixName = prefixName + " " + TextLoader.GetLocalizedText(eLocalTextType.SUFFIX, _item._optionList[1]._suffixIdx);
				}

				prefixName = prefixName + " " + TextLoader.GetLocalizedText(eLocalTextType.ITEM, _item._iNo);
				_txtName[_typeIdx].text = prefixName;			// 아이템 이름 출력
			}
		}

		if (_typeIdx == 0)
		{
			// Clears every option line first, so lines beyond this item's option count stay blank.
			for (int i = 0; i < _txtOptionList.Length; i++)
			{
				_txtOptionList[i].text = string.Empty;			// 아이템 옵션 출력시, 초기화
			}

			for (int i = 0; i < _item._optionList.Count; i++)		// 장비 아이템의 종류에 따른 옵션 구분
			{
				GameDataEditor.GDEAbiltiesData abilData = DBLoader.GetAbilData(_item._optionList[i]._abilIdx);
				GameDataEditor.GDESuffixData suffixData = DBLoader.GetSuffixData(_item._optionList[i]._suffixIdx);
				GameDataEditor.GDEPrefixData prefixData = DBLoader.GetPrefixData(_item._optionList[i]._etcIdx);
				GameDataEditor.GDEOptionsData optionData = DBLoader.GetOptionData(_item._optionList[i]._etcIdx);

				string plusStr = string.Empty;
				#region 여기는 +로 하드 코딩 해둠 필요하면 옵션 마져 넣어서 사용할것
				if (abilData.Index == 1 || abilData.Index == 3)
				{
					if (_item._optionList[i]._value > 0)
						plusStr = "+";
				}

				bool isKorean = true;
				if (Util.GetSystemLanguage() != "KOR")
				{
					isKorean = false;
				}

				#endregion
				// The localized ability text serves as the format string. With a suffix, {0} is
				// the suffix name, {1} the value and {2}~{3} the range; without one, {0} is the
				// value.
				plusStr = TextLoader.GetLocalizedText(eLocalTextType.ABLITI, _item._optionList[i]._abilIdx);
				#region 일반 옵션
				// Main stat line: shows the rolled value plus UpgradeValue × upgradeCnt. When both
				// range ends are whole numbers, the range is printed as integers; otherwise values
				// use "#0.##" (e.g. 2.456 shows as "2.46").
				if (i == 0 && data != null)
				{
					float[] ItemEqStatRange = Util.GetItemEqStatRange(_item);
					if (suffixData != null)
					{
						_txtOptionList[i].color = Color.white;
						//수치가 정수이면 그대로 뿌려준다.
						if (ItemEqStatRange[0] % 1 == 0 && ItemEqStatRange[1] % 1 == 0)
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{2} ~ {3}]</color>",
								TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _item._optionList[i]._suffixIdx),
								_item._optionList[i]._value + (data.UpgradeValue * _item._upgradeCnt),
								(int)ItemEqStatRange[0],
								(int)ItemEqStatRange[1]);
						}
						else
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{2} ~ {3}]</color>",
								TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _item._optionList[i]._suffixIdx),
								(_item._optionList[i]._value + (data.UpgradeValue * _item._upgradeCnt)).ToString("#0.##"),
								ItemEqStatRange[0],
								ItemEqStatRange[1]);
						}
					}
					else
					{
						if (ItemEqStatRange[0] % 1 == 0 && ItemEqStatRange[1] % 1 == 0)
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{1} ~ {2}]</color>",
							(_item._optionList[i]._value + (data.UpgradeValue * _item._upgradeCnt)),
							(int)ItemEqStatRange[0],
							(int)ItemEqStatRange[1]);
						}
						else
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{1} ~ {2}]</color>",
							(_item._optionList[i]._value + (data.UpgradeValue * _item._upgradeCnt)).ToString("#0.##"),
							ItemEqStatRange[0],
							ItemEqStatRange[1]);
						}
					}

					// Appends the enhancement bonus in red. For example, UpgradeValue 2 and
					// upgradeCnt 3 show the value with " +6".
					if (_item._upgradeCnt > 0) // 강화했다면 <color=red>{0}</color>
					{
						_txtOptionList[i].text = string.Format("{0} <color=red>+{1}</color>",
							_txtOptionList[i].text,
							(data.UpgradeValue * _item._upgradeCnt).ToString("#0.##"));
					}
				}
				#endregion
				#region 1번 옵션의 경우,
				else if (i == 1)                            // 1(prefix 한 줄) ~ (_optionList.Count(n-1) 줄)
				{
					// Prefix line: the range comes from the prefix table. Enhancement doesn't add
					// to it.
					float[] ItemEqStatRange = prefixData.StatRange.ToArray();
					//서픽스가 존재 할 경우
					if (suffixData != null)
					{
						if (ItemEqStatRange[0] % 1 == 0 && ItemEqStatRange[1] % 1 == 0)
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{2} ~ {3}]</color>",
								TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _item._optionList[i]._suffixIdx),
								_item._optionList[i]._value,
								(int)ItemEqStatRange[0],
								(int)ItemEqStatRange[1]);
						}
						else
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{2} ~ {3}]</color>",
								TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _item._optionList[i]._suffixIdx),
								_item._optionList[i]._value.ToString("#0.##"),
								ItemEqStatRange[0],
								ItemEqStatRange[1]);
						}
					}
					else
					{
						if (ItemEqStatRange[0] % 1 == 0 && ItemEqStatRange[1] % 1 == 0)
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{1} ~ {2}]</color>",
								_item._optionList[i]._value,
								(int)ItemEqStatRange[0],
								(int)ItemEqStatRange[1]);
						}
						else
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{1} ~ {2}]</color>",
								_item._optionList[i]._value.ToString("#0.##"),
								ItemEqStatRange[0],
								ItemEqStatRange[1]);
						}
					}
				}
				#endregion
				#region 2번째, 3번째 옵션의 경우
				else if(i > 1 && optionData != null)							//(1+1)(prefix 다음 줄) ~ N번째 줄
				{
					// Extra option lines use the option table's range. When optionData is null,
					// the line stays blank.
					float[] ItemEqStatRange = optionData.StatRange.ToArray();
					// Here the suffix case depends on the option row's SuffixIndex, not on whether
					// suffixData was found.
					if (optionData.SuffixIndex != -1)
					{
						if (ItemEqStatRange[0] % 1 == 0 && ItemEqStatRange[1] % 1 == 0)
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{2} ~ {3}]</color>",
								TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _item._optionList[i]._suffixIdx),
								_item._optionList[i]._value,
								(int)ItemEqStatRange[0],
								(int)ItemEqStatRange[1]);
						}
						else
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{2} ~ {3}]</color>",
								TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, _item._optionList[i]._suffixIdx),
								_item._optionList[i]._value.ToString("#0.##"),
								ItemEqStatRange[0],
								ItemEqStatRange[1]);
						}
					}
					else
					{
						if (ItemEqStatRange[0] % 1 == 0 && ItemEqStatRange[1] % 1 == 0)
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{1} ~ {2}]</color>",
								_item._optionList[i]._value,
								(int)ItemEqStatRange[0],
								(int)ItemEqStatRange[1]);
						}
						else
						{
							_txtOptionList[i].text = string.Format(plusStr + " <color=silver>[{1} ~ {2}]</color>",
								_item._optionList[i]._value.ToString("#0.##"),
								ItemEqStatRange[0],
								ItemEqStatRange[1]);
						}
					}
				}
				#endregion
			}
		}

		else if(_typeIdx == 1)                  // 젬의 속성에 따른 텍스트 변경 => 젬의 종류에 따른 어떤 부분에 장착해야하는지 기록하는 부분
		{
			for (int i = 0; i < _txtGemOptionList.Length; i++)
			{
				_txtGemOptionList[i].text = string.Empty;
			}

			// Gem lines: one line per entry in SuffixIndex, each showing the shared ability format
			// with that suffix and StatRange[i].
			GameDataEditor.GDEGemData data2 = DBLoader.GetGemData(_item._iNo);
			_needTowerGem.text = TextLoader.GetLocalizedText(eLocalTextType.GEM, item._iNo); // 장착할 타워 적힘

			for (int i = 0; i < data2.SuffixIndex.Count; i++)
			{
				// Tier is written only when the gem has at least one suffix. Otherwise the text
				// stays empty from the reset above.
				_txtRating.text = data2.Tier.ToString();
				_txtGemOptionList[i].text = "+" + string.Format(TextLoader.GetLocalizedText(eLocalTextType.ABLITI, data2.AbilitiesIndex), 
					TextLoader.GetLocalizedText(eLocalTextType.ITEMSUFFIX, data2.SuffixIndex[i]), data2.StatRange[i].ToString("#0.##"));
			}
		}
	}

	public void OnClickEnhance()
	{
		// Blocks a roll while a result particle is still playing, and after the max level set
		// _upgradePercent to 0.
		if (_upgradePercent == 0 || _particle[1]._particle.isPlaying || _particle[0]._particle.isPlaying)
			return;

		// Same cost formula as in ShowItemPopup, recomputed so the amount charged matches the
		// current upgradeCnt.
		double needEnhancementStone = System.Math.Ceiling(DBLoader.GetEquipmentData(_item._iNo).NeedPrice
			* (_item._upgradeCnt + 1)
			* (1 + UserTownData.GetUpgradeCnt("bldg_lab_05") * DBLoader.GetBldgData("bldg_lab_05").UpgradeVal));

		if (needEnhancementStone <= UserData._myRealEnhanceStone)
		{
			// Stones are spent before the roll, so a failed attempt still costs the full amount.
			GameSceneClass._gUiCurrency.UpdateEnhanceStone(-needEnhancementStone, true);
			_txtNeedStone.text = (DBLoader.GetEquipmentData(_item._iNo).NeedPrice * (_item._upgradeCnt + 1)).ToString();
			if (DBLoader.GetEquipmentData(_item._iNo).NeedPrice * (_item._upgradeCnt + 1) > UserData._myRealEnhanceStone)
				_txtNeedStone.color = Color.red;
			else
				_txtNeedStone.color = Color.white;

			// Roll is 0..100 inclusive. At 70 percent, rolls 0..69 succeed, which is 70 of 101
			// outcomes.
			int randomNum = UnityEngine.Random.Range(0, 101);
			if (_upgradePercent > randomNum) // 아이템 강화 성공
			{
				_item._upgradeCnt++;
				// Redrawing with the new upgradeCnt raises the next cost and lowers the next
				// percent.
				ShowItemPopup(_item);
				if (_cell != null)
				{
					_cell.SetItem(_item);
				}

				GameSceneClass._gUIItemBoard._uiEquipment.UpdateEquipment();

				MGSound._instance.playEff("00_gt_sfx_item_smelt_success");
				GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_21"));
				_particle[0].gameObject.SetActive(false);
				_particle[1].gameObject.SetActive(true);
				_particle[1].playPtcl();
			}
			else // 아이템 강화 실패
			{
				MGSound._instance.playEff("00_gt_sfx_item_smelt_fail");
				GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_22"));
				_particle[1].gameObject.SetActive(false);
				_particle[0].gameObject.SetActive(true);
				_particle[0].playPtcl();
			}
		}
		else                                                                // 아이템 강화에 사용될 스크롤이 없는 경우
		{
			GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_35"));	// 재화가 부족해요
		}
	}
	public void OnClickRemoveItem()                                //아이템을 버려 버리자
	{
		if (_tweening)
			return;
				
		OnClose();
		MGSound._instance.playEff("fx_click_02");

		// Items with rating 0 are removed without confirmation. Any other rating opens the remove
		// popup, which receives the board's callback.
		if (_item._rating == 0)
			GameSceneClass._gUIItemBoard.CallBackRemoveItem(_item);
		else
			GameSceneClass._gUIItemRemovePopup.Init(_item, GameSceneClass._gUIItemBoard.CallBackRemoveItem);
	}
	public void OnClickUnknown()
	{
		if (_tweening)
			return;

		// Gold is only checked here; IdentifyComplete charges it once the animation ends.
		int money = DBLoader.itemEtcDts[0].IdentityPrice[DBLoader.GetEquipmentData(_item._iNo).Tier - 1];

		if (money <= UserData._myRealGold)
		{
			OnIdentifySlider();
		}
		else
		{
			GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_35"));
		}
	}
	public void IdentifyComplete()
	{
		_tweening = false;
		// Checked again because gold may change during the 1.7-second animation.
		int money = DBLoader.itemEtcDts[0].IdentityPrice[DBLoader.GetEquipmentData(_item._iNo).Tier - 1];
		if (money <= UserData._myRealGold)
		{
			GameSceneClass._gUiCurrency.UpdateGold(-money, true);
			_item._unknown = false;
			// Options are rolled before the redraw. With _unknown now false, ShowItemPopup picks
			// mode 0 and lists them.
			SetOption(_item);
			ShowItemPopup(_item);
			UIActScale(eUIAct.ScaleIn);

			if (_cell != null)
			{
				_cell.SetItem(_item);
			}
		}
		else
		{
			GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Item_35"));
		}
	}

	/// <summary>
	/// Rolls option lines for an item and appends them to _optionList. Options already in the list
	/// are kept ahead of the new ones. When equipment data is missing, nothing is added.
	/// </summary>
	public void SetOption(Item item, bool tutorial = false)
	{
		GameDataEditor.GDEEquipmentData data = DBLoader.GetEquipmentData(item._iNo);
		if (data != null)
		{
			int ratingIdx = 0;
			// Rating's position in RankRange selects the option count. A rating not in the list
			// falls back to index 0.
			if (data.RankRange.Contains(item._rating))
			{
				ratingIdx = data.RankRange.IndexOf(item._rating);
			}

			//OptionCount - 랭크에 따른 옵션 개수 목록
			int ranOptionCnt = data.OptionCount[ratingIdx] + 1;
			// Line count is OptionCount[ratingIdx] + 1. For example, an entry of 2 gives the main
			// line, the prefix line and one extra option.
			for (int i = 0; i < ranOptionCnt; i++)
			{
				int abilIdx = 0;
				int suffixIdx = 0;
				int prefixIdx = 0;
				float value = 0;
				float fMin = 0;
				float fMax = 0;
				int loop = 0;
				sItemOption option = new sItemOption();

				if (i == 0)       // 첫번째 줄의 경우
				{
					fMin = Util.GetItemEqStatRange(item)[0];
					fMax = Util.GetItemEqStatRange(item)[1];
					// Main line: the ability is fixed per equipment and the suffix is random from
					// its list. Tutorial mode forces a fixed suffix.
					suffixIdx = data.SuffixIdxList[UnityEngine.Random.Range(0, data.SuffixIdxList.Count)];
					if (tutorial)
						suffixIdx = 205;

					abilIdx = data.AbilitiesIndex;		// 첫번째 줄에 들어가는 부위별로 지정된 옵션
				}
				else if (i == 1)       // prefix옵션 2, 3줄 중 1줄 : 웨폰, 장갑 등등
				{
					GameDataEditor.GDEPrefixData temp_prefixData = null;

					while (true)
					{
						// Draws prefix indices 101..135 until one allows the item's rating and has
						// an ability with a description.
						temp_prefixData = DBLoader.GetPrefixData(UnityEngine.Random.Range(101, 136));
						GameDataEditor.GDEAbiltiesData temp_abilData = DBLoader.GetAbilData(temp_prefixData.AbilitiesIndex);

						// Stops after 101 failed draws and uses the last drawn prefix, even if it
						// did not qualify.
						if(loop > 100)
						{
							Debug.Log("100 프리픽스");
							break;
						}
											
						if (temp_prefixData.RequireRank.Contains(item._rating) && temp_abilData != null && temp_abilData.Desc != null)
							break;
						loop++;
					}

					abilIdx = temp_prefixData.AbilitiesIndex;
					suffixIdx = temp_prefixData.SuffixTargetIndex;
					prefixIdx = temp_prefixData.Index;
					fMin = temp_prefixData.StatRange[0];
					fMax = temp_prefixData.StatRange[1];
				}
				else
				{       // option옵션 2, 3줄 중 2줄 : 접두사, 목걸이, 귀걸이 등등
					GameDataEditor.GDEOptionsData temp_optionData = null;
					while (true)
					{
						// Same search over option indices 301..336, with the same give-up rule.
						temp_optionData = DBLoader.GetOptionData(UnityEngine.Random.Range(301, 337));
						GameDataEditor.GDEAbiltiesData temp_abilData = DBLoader.GetAbilData(temp_optionData.AbilitiesIndex);

						if (loop > 100)
						{
							Debug.Log("100 옵션");
							break;
						}
												
						if (temp_optionData.RequireRank.Contains(item._rating) && temp_abilData != null && temp_abilData.Desc != null)
							break;
						loop++;
					}

					abilIdx = temp_optionData.AbilitiesIndex;
					suffixIdx = temp_optionData.SuffixIndex;
					prefixIdx = temp_optionData.Index;
					fMin = temp_optionData.StatRange[0];
					fMax = temp_optionData.StatRange[1];
				}

				if (fMin % 1 == 0 && fMax % 1 == 0)
				{
					// Whole-number ranges use the int overload with max + 1, so both ends are
					// included. For example, [3, 7] yields 3..7.
					value = UnityEngine.Random.Range((int)fMin, (int)fMax + 1);
				}
				else
				{
					value = UnityEngine.Random.Range(fMin, fMax);
				}

				//밸런스를 위하여 2.5, 3만 나온다.
				if (abilIdx == 25)
				{
					// Range(1, 3) yields 1 or 2, so the value is 2.5 or 3 with equal odds.
					int mn = UnityEngine.Random.Range(1, 3);
					value = (mn == 1) ? (2.5f) : (3);
				}

				option.SetOption(abilIdx, suffixIdx, prefixIdx, value);
				item._optionList.Add(option);
			}
		}
	}
}
