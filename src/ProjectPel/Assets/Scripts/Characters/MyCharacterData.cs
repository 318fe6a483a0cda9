/*
 * Builds one character's combat stats from the loaded tables: a base row, level growth,
 * enhancement and reinforcement levels, and bonuses from town lab upgrades, equipped items, gems,
 * talents and skins. getCharDB must pick the base row before initData reads it. initData then
 * fills the base fields and calls the enhancement, reinforcement and item steps in that order.
 * initItemData clears the bonus accumulators and refills them through SetAbilData, which writes
 * either to this object's item stat struct or to the shared UserItemData._itemBaseData. The
 * getters add base, reinforce, delta and item terms on demand, so they reflect whatever the last
 * init call left behind.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MyCharacterData
{
	//캐릭터 기본 테이블
	GameDataEditor.GDECharacterBasicData _baseDt;
	
	//캐릭터 고유 능력치
	string _baseUnitType;
	string _baseAttackType;
	float _baseRange;
	float _baseRangeEnd;
	float _baseAttackRange;
	/// <summary>
	/// Public and read by getMoveSpeed, where a value of exactly 0 keeps the unit still whatever
	/// its bonuses are.
	/// </summary>
	public float _baseMoveSpeed;
	int _baseAttackMaxCount;
	float _baseAttackDelay;
	float _baseAttackDelayRandom;
	float _baseAttackAfterDelay;

	float _baseHP;
	/// <summary>
	/// Set for monsters by initEnhancePower and by initEnhanceHp; the other paths never touch it,
	/// so it keeps its earlier value (0 on a new object).
	/// </summary>
	float _baseEnhanceHP;
	public float _baseAttackDamage;
	public float _baseEnhanceDamage;
	public float _minionUpgradeDamage;
	float _baseMagicDamage;

	float _baseArmor;
	float _baseMagicResist;
	float _baseCriticalRate;
	float _baseCriticalDamage;
	float _baseHPRegen;

	/// <summary>
	/// Filled by initReinforceData, one field per reinforce kind; fields for kinds that are never
	/// passed in stay at their default.
	/// </summary>
	public sReinforceStat _myReinforceStat;				//강화 능력치 정보 구조체
	public sDeltaStat _myDeltaStat;						//변경 능력치 정보 구조체
	/// <summary>
	/// Reset at the start of initItemData and refilled by SetAbilData from lab, item, gem, talent
	/// and skin bonuses.
	/// </summary>
	public sItemStat _myItemStat;					//아템으로 변경 능력치 구조체

	public ePrefabs _myKind;	//이아템이 어느 캐릭터에게 적용된 건지 정보
	
	/// <summary>
	/// Leaves _baseDt null, so getCharDB must find a row before initData runs, since initData reads
	/// _baseDt straight away.
	/// </summary>
	public MyCharacterData()
	{
		
	}

	/// <summary>
	/// Sets up a level 1 character with no enhancement, no reinforce levels and kind None.
	/// </summary>
	public MyCharacterData(string indexName)
	{
		getCharDB(indexName);
		initData(1);
	}

	/// <summary>
	/// Linear search in which the first row with an equal IndexName wins; if none matches, _baseDt
	/// keeps its previous value.
	/// </summary>
	public void getCharDB(string indexName)
	{
		for(int i=0; i<DBLoader.characterBasicDts.Count; i++) {
			if(DBLoader.characterBasicDts[i].IndexName.Equals(indexName)) {
				_baseDt = DBLoader.characterBasicDts[i];
				break;
			}
		}
	}

	/// <summary>
	/// For each grown stat, level 1 gives the table value. For example HP 100 with PerHP 10 at
	/// level 5 gives 100 + 10*4 = 140.
	/// </summary>
	public void initData(int level, int enhanceLv = 0, 
        int reinforce1Lv = 0, int reinforce2Lv = 0,
        ePrefabs eKind = ePrefabs.None)
	{
		_baseUnitType = _baseDt.UnitType;
		_baseAttackType = _baseDt.AttackType;
		_baseRange = _baseDt.Range;
		_baseRangeEnd = _baseDt.RangeEnd;
		_baseAttackRange = _baseDt.AttackRange;
		_baseMoveSpeed = _baseDt.MoveSpeed;
		_baseAttackMaxCount = _baseDt.AttackMaxCount;
		_baseAttackDelay = _baseDt.AttackDelay;
        _baseAttackDelayRandom = _baseDt.AttackDelayRandom;
        _baseAttackAfterDelay = _baseDt.AttackAfterDelay;

		// If no growth row shares the base row's IndexName, HP, damage and the other grown stats
		// keep their previous values.
		for(int i=0; i<DBLoader.characterGrowthDts.Count; i++) {
			if(DBLoader.characterGrowthDts[i].IndexName.Equals(_baseDt.IndexName)) {
				_baseHP = _baseDt.HP + (DBLoader.characterGrowthDts[i].PerHP*(level-1));
				// The town bonus scales only the table damage, not the growth part. Example:
				// PerAttackDamage 2 at level 3, AttackDamage 10, bonus value 0.05 with count 4
				// gives 2*2 + 10*(1 + 0.2) = 16.
				_baseAttackDamage = (DBLoader.characterGrowthDts[i].PerAttackDamage*(level-1))
										+ ((_baseDt.AttackDamage)*(1f + ( UserTownData.GetBaseAttackValue(eKind)*UserTownData.GetBaseAttackCnt(eKind))));
				_baseMagicDamage = _baseDt.MagicDamage + (DBLoader.characterGrowthDts[i].PerMagicDamage*(level-1));
				_baseArmor = _baseDt.Armor + (DBLoader.characterGrowthDts[i].PerArmor*(level-1));
				_baseMagicResist = _baseDt.MagicResist + (DBLoader.characterGrowthDts[i].PerMagicResist*(level-1));
				_baseCriticalRate = _baseDt.CriticalRate + (DBLoader.characterGrowthDts[i].PerCriticalRate*(level-1));
				_baseCriticalDamage = _baseDt.CriticalDamage + (DBLoader.characterGrowthDts[i].PerCriticalDamage*(level-1));
				_baseHPRegen = _baseDt.HPRegen + (DBLoader.characterGrowthDts[i].PerHPRegen*(level-1));
				break;
			}
		}

		// Must follow the growth loop, because enhancement is computed from _baseHP and
		// _baseAttackDamage.
		initEnhancePower(enhanceLv, eKind);
		// Reinforce1 and Reinforce2 must be eReinforceKind names; initReinforceData parses them
		// with Enum.Parse.
		initReinforceData(_baseDt.Reinforce1, reinforce1Lv);
		initReinforceData(_baseDt.Reinforce2, reinforce2Lv);

		initItemData(eKind);
	}

    /// <summary>
    /// The bonuses are collected in this order: lab upgrades, then equipment options, then gems,
    /// then talents and skins. Each bonus is added on top of the freshly cleared totals.
    /// </summary>
    public void initItemData(ePrefabs eKind = ePrefabs.None)
    {
		_myItemStat.Clear();
		// The shared account-wide totals are cleared on every call, so they only hold what the
		// latest call added.
		UserItemData._itemBaseData.Clear();

		_myKind = eKind;
		// Swaps _baseDt for the row named after eKind when one exists. The Type, UnitType and
		// AttackType checks below use that row.
		getCharDB(eKind.ToString());
		int nLv1 = UserTownData.GetUpgradeCnt("bldg_lab_01");
		int nLv2 = UserTownData.GetUpgradeCnt("bldg_lab_02");
		int nLv3 = UserTownData.GetUpgradeCnt("bldg_lab_03");
		int nLv4 = UserTownData.GetUpgradeCnt("bldg_lab_04");

		// Lab levels only affect Champ-type rows, and each adds UpgradeVal times minus the level.
		// Example: UpgradeVal 5 at level 3 sends -15, which for index 3 lowers _itemHpPercent by
		// 0.15.
		if (nLv1 > 0 && _baseDt.Type == "Champ")
		{
			SetAbilData(31, DBLoader.GetBldgData("bldg_lab_01").UpgradeVal * -nLv1);
		}
		if (nLv2 > 0 && _baseDt.Type == "Champ")
		{
			SetAbilData(3, DBLoader.GetBldgData("bldg_lab_02").UpgradeVal * -nLv2);
		}
		if (nLv3 > 0 && _baseDt.Type == "Champ")
		{
			SetAbilData(1, DBLoader.GetBldgData("bldg_lab_03").UpgradeVal * -nLv3);
		}
		if (nLv4 > 0 && _baseDt.Type == "Champ")
		{
			SetAbilData(21, DBLoader.GetBldgData("bldg_lab_04").UpgradeVal * -nLv4);
		}

		Dictionary<int, Item> subList = UserItemData._itemEqList;

		// Pass j = 0 walks equipped items and their option lists. Pass j = 1 walks gems, whose
		// suffixes come from their gem table row.
		for (int j = 0; j < 2; j++)
		{
			if (j == 1)
			{
				subList = UserItemData._gemList;
			}

			foreach (KeyValuePair<int, Item> pair in subList)
			{
				Item curItem = pair.Value;
				// Looked up for every entry, but used only in the gem pass.
				GameDataEditor.GDEGemData curGemData = DBLoader.GetGemData(curItem._iNo);

				int OptionCount;

				// A gem with no table row is skipped. For a gem, the option count is its
				// SuffixIndex length; for equipment, it is the item's own option list length.
				if (j == 1)
				{
					if (curGemData != null)
					{
						
						OptionCount = curGemData.SuffixIndex.Count;
					}
					else
					{
						continue;
					}
				}
				else
				{
					OptionCount = curItem._optionList.Count;
				}

				for (int k = 0; k < OptionCount; k++)
				{
					int suffixIndex;
					if (j == 1)
					{
						suffixIndex = curGemData.SuffixIndex[k];
					}
					else
					{
						sItemOption curOption = curItem._optionList[k];
						suffixIndex = curOption._suffixIdx;
					}

					int abilIndex;
					if (j == 1)
					{
						// All of a gem's suffixes share one ability index; the value for suffix k
						// comes from StatRange[k].
						abilIndex = curGemData.AbilitiesIndex;
					}
					else
					{
						sItemOption curOption = curItem._optionList[k];
						abilIndex = curOption._abilIdx;
					}

					// -1 for gems; equipment looks up its own item number to get the per-upgrade
					// bonus.
					int upgradeType = j == 1 ? -1 : curItem._iNo;

					GameDataEditor.GDESuffixData suffixData = DBLoader.GetSuffixData(suffixIndex);

					GameDataEditor.GDEAbiltiesData abilityData = DBLoader.GetAbilData(abilIndex);

					GameDataEditor.GDEEquipmentData upgradeData = DBLoader.GetEquipmentData(upgradeType);

					if(abilityData == null)
						continue;
					
					// Without a suffix row, an equipment option always applies, while a gem option
					// adds nothing.
					if (suffixData == null)
					{
						if (j == 0)
						{
							// Only the first option carries the upgrade bonus. Example: option
							// value 10 with UpgradeValue 2 and 3 upgrades gives 16, and later
							// options give just their value.
							SetAbilData(abilityData.Index, (float)(curItem._optionList[k]._value + (k == 0 ? upgradeData.UpgradeValue * curItem._upgradeCnt : 0)));
						}
						continue;
					}

					// A suffix whose IndexName equals the character kind always applies, skipping
					// the Type, UnitType and AttackType filters.
					if (suffixData.IndexName == eKind.ToString())
					{
						if (j == 0)
						{
							SetAbilData(abilityData.Index, (float)(curItem._optionList[k]._value + (k == 0 ? upgradeData.UpgradeValue * curItem._upgradeCnt : 0)));
						}
						else
						{
							SetAbilData(abilityData.Index, curGemData.StatRange[k]);
						}
						continue;
					}

					// Records whether the suffix Type filter matched; the UnitType and AttackType
					// checks below reuse it.
					bool bFlag = false;

					if (suffixData.Type.Length > 0)
					{
						// Team1 matches Hero and Minion and Team2 matches Monster. Any other Type
						// is a substring test, so a suffix Type of Champ matches any base Type
						// that contains Champ.
						if (suffixData.Type == "Team1")
						{
							switch (_baseDt.Type)
							{
								case "Hero":
								case "Minion":
									bFlag = true;
									break;
							}
						}
						else if (suffixData.Type == "Team2")
						{
							switch (_baseDt.Type)
							{
								case "Monster":
									bFlag = true;
									break;
							}
						}
						else
						{
							if (_baseDt.Type.Contains(suffixData.Type))
							{
								bFlag = true;
							}
						}
						// With only a Type filter, the option applies when it matched and is
						// otherwise dropped.
						if (suffixData.UnitType.Length == 0 &&
							suffixData.AttackType.Length == 0)
						{
							if (bFlag)
							{
								if (j == 0)
									SetAbilData(abilityData.Index, (float)(curItem._optionList[k]._value + (k == 0 ? upgradeData.UpgradeValue * curItem._upgradeCnt : 0)));
								else
									SetAbilData(abilityData.Index, curGemData.StatRange[k]);
							}
							continue;
						}
					}

					if (suffixData.UnitType.Length > 0)
					{
						// UnitType must equal the base unit type and, when a Type is also set, the
						// Type must have matched too.
						bFlag = (suffixData.Type.Length == 0 || bFlag) && suffixData.UnitType == _baseDt.UnitType;
						if (suffixData.AttackType.Length == 0)
						{
							if (bFlag)
							{
								if(j == 0)
									SetAbilData(abilityData.Index, (float)(curItem._optionList[k]._value + (k == 0 ? upgradeData.UpgradeValue * curItem._upgradeCnt : 0)));
								else
									SetAbilData(abilityData.Index, curGemData.StatRange[k]);
							}
							continue;
						}
					}

					// When AttackType does not match, nothing is added. When it matches alongside
					// other filters, those filters must also have passed; on its own, a match is
					// enough.
					if (suffixData.AttackType.Length > 0 && suffixData.AttackType == _baseDt.AttackType)
					{
						if (suffixData.UnitType.Length > 0 || suffixData.Type.Length > 0)
						{
							if (bFlag)
							{
								if (j == 0)
									SetAbilData(abilityData.Index, (float)(curItem._optionList[k]._value + (k == 0 ? upgradeData.UpgradeValue * curItem._upgradeCnt : 0)));
								else
									SetAbilData(abilityData.Index, curGemData.StatRange[k]);
							}
						}
						else
						{
							if (j == 0)
								SetAbilData(abilityData.Index, (float)(curItem._optionList[k]._value + (k == 0 ? upgradeData.UpgradeValue * curItem._upgradeCnt : 0)));
							else
								SetAbilData(abilityData.Index, curGemData.StatRange[k]);
						}
						continue;
					}
				}
			}
		}
		// Run after the items so their bonuses land in the totals that were cleared above.
		initTalentData(eKind);
		initSkinData(eKind);
	}

	/// <summary>
	/// Each equipped skin carries up to two suffix and ability pairs. If the first ability is
	/// missing the whole skin is skipped; the second pair counts only when its ability exists.
	/// </summary>
	public void initSkinData(ePrefabs eKind = ePrefabs.None)
	{
		for (int i = 0; i < UserSkinData._eqDataList.Count; i++)
		{
			GameDataEditor.GDESkinShopData curData = DBLoader.GetSkinData(UserSkinData._eqDataList[i]);

			GameDataEditor.GDESuffixData[] suffixData = new GameDataEditor.GDESuffixData[2];
			GameDataEditor.GDEAbiltiesData[] abilityData = new GameDataEditor.GDEAbiltiesData[2];
			float[] abilValue = new float[2] { curData.AbilitiesValue1, curData.AbilitiesValue2 };

			suffixData[0] = DBLoader.GetSuffixData(curData.SuffixIndex1);
			abilityData[0] = DBLoader.GetAbilData(curData.AbilitiesIndex1);

			suffixData[1] = DBLoader.GetSuffixData(curData.SuffixIndex2);
			abilityData[1] = DBLoader.GetAbilData(curData.AbilitiesIndex2);

			if (abilityData[0] == null)
				continue;

			for (int k = 0; k < (abilityData[1] == null ? 1 : 2); k++)
			{

				if (suffixData[k] == null)
				{
					// A skin bonus without a suffix applies to every character.
					SetAbilData(abilityData[k].Index, abilValue[k]);
				}
				else if ((suffixData[k] != null) && (suffixData[k].IndexName == eKind.ToString()))
				{
					SetAbilData(abilityData[k].Index, abilValue[k]);
				}
				else
				{
					bool bFlag = false;

					if (suffixData[k].Type.Length > 0)
					{
						if (suffixData[k].Type == "Team1")
						{
							switch (_baseDt.Type)
							{
								case "Hero":
								case "Minion":
									bFlag = true;
									break;
							}
						}
						else if (suffixData[k].Type == "Team2")
						{
							switch (_baseDt.Type)
							{
								case "Monster":
									bFlag = true;
									break;
							}
						}
						else
						{
							if (_baseDt.Type.Contains(suffixData[k].Type))
							{
								bFlag = true;
							}
						}
						if (suffixData[k].UnitType.Length == 0 &&
							suffixData[k].AttackType.Length == 0)
						{
							if (bFlag)
							{
								SetAbilData(abilityData[k].Index, abilValue[k]);
							}
							// Moves on to the skin's next pair.
							continue;
						}
					}

					if (suffixData[k].UnitType.Length > 0)
					{
						// Unlike the item pass, the UnitType test here replaces the Type result
						// rather than requiring both.
						bFlag = suffixData[k].UnitType == _baseDt.UnitType;
						if (suffixData[k].AttackType.Length == 0)
						{
							if (bFlag)
							{
								SetAbilData(abilityData[k].Index, abilValue[k]);
							}
							continue;
						}
					}

					if (suffixData[k].AttackType.Length > 0 && suffixData[k].AttackType == _baseDt.AttackType)
					{
						if (suffixData[k].UnitType.Length > 0 || suffixData[k].Type.Length > 0)
						{
							if (bFlag)
							{
								SetAbilData(abilityData[k].Index, abilValue[k]);
							}
						}
						else
						{
							SetAbilData(abilityData[k].Index, abilValue[k]);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Each learned talent adds IncreaseValue times its level for every suffix that matches, so a
	/// talent of 0.5 at level 4 adds 2 once per matching suffix.
	/// </summary>
	public void initTalentData(ePrefabs eKind = ePrefabs.None)
	{
		for (int i = 0; i < DBLoader.talentsDts.Count; i++)
		{
			GameDataEditor.GDETalentsData curData = DBLoader.talentsDts[i];
			int talentLv = UserData.GetTalentsUpgrade(curData.IndexName);

			// Talents that have not been learned contribute nothing.
			if (talentLv == 0)
				continue;

			for (int j = 0; j < curData.SuffixIndex.Count; j++)
			{
				GameDataEditor.GDESuffixData suffixData = DBLoader.GetSuffixData(curData.SuffixIndex[j]);
				GameDataEditor.GDEAbiltiesData abilityData = DBLoader.GetAbilData(curData.AbilitiesIndex);

				if (abilityData == null)
					continue;

				if (suffixData == null)
				{
					SetAbilData(curData.AbilitiesIndex, curData.IncreaseValue * talentLv);
				}
				else if (suffixData.IndexName == eKind.ToString())
				{
					SetAbilData(curData.AbilitiesIndex, curData.IncreaseValue * talentLv);
				}
				else
				{
					bool bFlag = false;

					if (suffixData.Type.Length > 0)
					{
						if (suffixData.Type == "Team1")
						{
							switch (_baseDt.Type)
							{
								case "Hero":
								case "Minion":
									bFlag = true;
									break;
							}
						}
						else if (suffixData.Type == "Team2")
						{
							switch (_baseDt.Type)
							{
								case "Monster":
									bFlag = true;
									break;
							}
						}
						else
						{
							if (_baseDt.Type.Contains(suffixData.Type))
							{
								bFlag = true;
							}
						}
						if (suffixData.UnitType.Length == 0 &&
							suffixData.AttackType.Length == 0)
						{
							if (bFlag)
							{
								SetAbilData(curData.AbilitiesIndex, curData.IncreaseValue * talentLv);
							}
							continue;
						}
					}

					// The UnitType filter is only checked for Monster rows; for other rows the
					// code falls through to the AttackType check using the Type result.
					if (suffixData.UnitType.Length > 0 && _baseDt.Type == "Monster")
					{
						bFlag = suffixData.UnitType == _baseDt.UnitType;
						if (suffixData.AttackType.Length == 0)
						{
							if (bFlag)
							{
								SetAbilData(curData.AbilitiesIndex, curData.IncreaseValue * talentLv);
							}
							continue;
						}
					}

					if (suffixData.AttackType.Length > 0 && suffixData.AttackType == _baseDt.AttackType)
					{
						if (suffixData.UnitType.Length > 0 || suffixData.Type.Length > 0)
						{
							if (bFlag)
							{
								SetAbilData(curData.AbilitiesIndex, curData.IncreaseValue * talentLv);
							}
						}
						else
						{
							SetAbilData(curData.AbilitiesIndex, curData.IncreaseValue * talentLv);
						}
					}
				}
			}
		}
	}

	// 능력카드 표 내용대로 능력치 적용시키기 위한 내용
	private void SetAbilData(int aIndex, float value)
	{
		// Percent-type indices divide by 100, so 15 for index 1 adds 0.15 and getAttackDamage then
		// multiplies by 1.15. Indices 1 to 6, 21 to 23 and 29 go to this character's struct; the
		// others shown go to the shared totals. Indices not listed are ignored.
		switch (aIndex)
		{
			//공격력 증가(%)(아이템) (1)
			case 1:
				_myItemStat._itemAttackDamage += value / 100f;
				break;
			//이동속도 증가 (2)
			case 2:
				_myItemStat._itemMoveSpeed += value;
				break;
			//체력 증가(%)(모든 개체) (3)
			case 3:
				// Indices 3 and 22 both feed the same HP percentage.
				_myItemStat._itemHpPercent += value / 100f;
				break;
			//공격범위 증가 (4)
			case 4:
				_myItemStat._itemAttackRange += value;
				break;
			//최대 타격 수 증가 (5)
			case 5:
				_myItemStat._itemAttackMaxCount += value;
				break;
			//공격속도 증가 (6)
			case 6:
				_myItemStat._itemAttackSpeed += value;
				break;
			//스킬 위력 증가(21)
			case 21:
				_myItemStat._itemSkillDamage += value;
				break;
			//체력 증가(%)(영웅) (22)
			case 22:
				_myItemStat._itemHpPercent += value / 100f;
				break;
			//스킬 마나 소모 (23)
			case 23:
				_myItemStat._itemSkillCost += value;
				break;
			//스킬 재사용 대기시간 감소 (29)
			case 29:
				_myItemStat._itemSkillCoolTime += value;
				break;
			//승리시 추가 골드 획득(%) (7)
			case 7:
				UserItemData._itemBaseData._itemVictoryAddGoldPercent += value / 100f;
				break;
			//승리시 추가 자원 획득 (8)
			case 8:
				UserItemData._itemBaseData._itemVictoryAddRes += value;
				break;
			//승리시 추가 젬 획득 (31)
			case 31:
				UserItemData._itemBaseData._itemVictoryAddStone += value;
				break;
			//일꾼 획득량 증가(%) (9)
			case 9:
				UserItemData._itemBaseData._itemWorkerGetAmount += value / 100f;
				break;
			//일꾼 획득속도 증가(%) (10)
			case 10:
				UserItemData._itemBaseData._itemWorkerGetSpeed += value / 100f;
				break;
			//마나 충전 속도 증가(%) (11)
			case 11:
				UserItemData._itemBaseData._itemManaSpeed += value / 100f;
				break;
			//시작 시 마나량 증가(%) (17)
			case 17:
				UserItemData._itemBaseData._itemStartAutoManaPercent += value;
				break;
			//웨이브 점프 확률 증가 (18)
			case 18:
				UserItemData._itemBaseData._itemWaveJumpPercent += value;
				break;
			//웨이브 점프 횟수 증가 (19)
			case 19:
				UserItemData._itemBaseData._itemWaveJumpCnt += value;
				break;
			//게임오버 시 젬 충전 (20)
			case 20:
				UserItemData._itemBaseData._itemReturnAddStone += value / 100f;
				break;
			//게임 속도 증가(%) (25)
			case 25:
				// Keeps the largest value instead of summing, so 1.5 and then 2 leaves 2.
				if(UserItemData._itemBaseData._itemGameSpeed < value)
					UserItemData._itemBaseData._itemGameSpeed = value;
				break;
			//웨이브 스폰 시간 감소(14)
			case 14:
				UserItemData._itemBaseData._itemWaveSpawPercent += value / 100f;
				break;

		}
	}


	/// <summary>
	/// The monster range is tested first, so a minion kind inside that range would take the monster
	/// branch. Damage enhancement is base damage times factor times level; for example 16 * 0.1 * 3
	/// gives 4.8.
	/// </summary>
	public void initEnhancePower(int enhanceLevel,ePrefabs eKind = ePrefabs.None)
	{
		bool isMinion = false;
		switch (eKind)
		{
			case ePrefabs.MinionHumanBomb:
				isMinion = true;
				break;
			case ePrefabs.MinionHumanBow:
				isMinion = true;
				break;
			case ePrefabs.MinionHumanSword:
				isMinion = true;
				break;
			case ePrefabs.MinionCatapult:
				isMinion = true;
				break;
		}

		// Only monsters get enhanced HP here, and for them it is computed the same way from
		// _baseHP.
		if (eKind >= ePrefabs.MONSTER_START && eKind < ePrefabs.MONSTER_END)
		{
			_baseEnhanceHP = _baseHP * (DBLoader.extraValDts[0].MonEnhanceHpVal * enhanceLevel);
			_baseEnhanceDamage = _baseAttackDamage * (DBLoader.extraValDts[0].MonEnhanceAtkVal * enhanceLevel);
		}

		else if (isMinion)
		{
			_baseEnhanceDamage = _baseAttackDamage * (DBLoader.extraValDts[0].MinionEnhanceVal * enhanceLevel);
		}
		else
		{
			_baseEnhanceDamage = _baseAttackDamage * (DBLoader.extraValDts[0].UnitEnhanceVal * enhanceLevel);
		}
	}

	/// <summary>
	/// Overwrites any HP enhancement with one based on the gate factor; the level may be
	/// fractional.
	/// </summary>
	public void initEnhanceHp(float enhanceLevel)
	{
		_baseEnhanceHP = _baseHP * (DBLoader.extraValDts[0].GateEnhanceVal * enhanceLevel);
	}

	/// <summary>
	/// An unknown name makes Enum.Parse throw. Each level scales linearly; for example AttackRange
	/// at level 2 adds 0.5 to all three range fields, and SlowRate at level 2 stores -5.
	/// </summary>
	public void initReinforceData(string rfKind, int reinforceLevel)
	{
		eReinforceKind reinforceKind = (eReinforceKind)(System.Enum.Parse(typeof(eReinforceKind), rfKind));	//강화 능력치 종류
		switch (reinforceKind)
		{
			case eReinforceKind.None:
                break;
			case eReinforceKind.AttackMaxCount:		//연속공격_공격횟수 증가
				_myReinforceStat._reinforceAttackMaxCount = reinforceLevel;
				break;
			case eReinforceKind.AttackRange:		//공격_공격범위 증가
				_myReinforceStat._reinforceRange = (float)reinforceLevel * 0.25f;
              
				_myReinforceStat._reinforceRangeEnd = (float)reinforceLevel * 0.25f;
				_myReinforceStat._reinforceAttackRange = (float)reinforceLevel * 0.25f;
				break;
			case eReinforceKind.AttackDelay:		//공격_공격대기 감소(오리지널영웅 전용)
				_myReinforceStat._reinforceAfterDelay = -((float)reinforceLevel * 0.1f);
				break;
            
			case eReinforceKind.SlowRate:			//둔화_감속률 증가
				_myReinforceStat._reinforceSlowVelRate = -((float)reinforceLevel * 2.5f);
				break;
			case eReinforceKind.SlowTime:			//둔화_지속시간 증가
				_myReinforceStat._reinforceSlowTime = (float)reinforceLevel * 0.1f;
				break;
			case eReinforceKind.StunTime:			//기절_지속시간 증가
				_myReinforceStat._reinforceStunTime = (float)reinforceLevel * 0.2f;
				break;
			case eReinforceKind.KnockBackDist:		//넉백_밀리는 거리 증가
				_myReinforceStat._reinforceKnockBackDist = (float)reinforceLevel * 0.5f;
				break;
			case eReinforceKind.DotTime:
				_myReinforceStat._reinforceDotDurTime = (float)reinforceLevel * 0.5f;				//도트데미지_지속시간 증가
				break;
			case eReinforceKind.DotPower:
				_myReinforceStat._reinforceDotPower = (float)reinforceLevel * 25f;				//도트데미지_수치 증가
				break;
		}
      
	}

	/// <summary>
	/// Returns null for None and for kinds that are not listed. Suffixes s or % are added for
	/// display, and AttackRange reports only the attack range field.
	/// </summary>
	public string getReinforceStrData(string rfKind)
	{
		eReinforceKind reinforceKind = (eReinforceKind)(System.Enum.Parse(typeof(eReinforceKind), rfKind));	//강화 능력치 종류
		string rfStr = null;
		switch (reinforceKind)
		{
			case eReinforceKind.None:
				break;
			case eReinforceKind.AttackMaxCount:		//연속공격_공격횟수 증가
				rfStr = _myReinforceStat._reinforceAttackMaxCount.ToString();
				break;
			case eReinforceKind.AttackRange:		//공격_공격범위 증가
				rfStr = _myReinforceStat._reinforceAttackRange.ToString();
				break;
			case eReinforceKind.AttackDelay:		//공격_공격대기 감소(오리지널영웅 전용)
				rfStr = _myReinforceStat._reinforceAfterDelay.ToString() + "s";
				break;
			case eReinforceKind.SlowRate:			//둔화_감속률 증가
				rfStr = _myReinforceStat._reinforceSlowVelRate.ToString() + "%";
				break;
			case eReinforceKind.SlowTime:			//둔화_지속시간 증가
				rfStr = _myReinforceStat._reinforceSlowTime.ToString() + "s";
				break;
			case eReinforceKind.StunTime:			//기절_지속시간 증가
				rfStr = _myReinforceStat._reinforceStunTime.ToString() + "s";
				break;
			case eReinforceKind.KnockBackDist:		//넉백_밀리는 거리 증가
				rfStr = _myReinforceStat._reinforceKnockBackDist.ToString();
				break;
			case eReinforceKind.DotTime:
				rfStr = _myReinforceStat._reinforceDotDurTime.ToString() + "s";
				break;
			case eReinforceKind.DotPower:
				rfStr = _myReinforceStat._reinforceDotPower.ToString() + "%";
				break;
		}
		return rfStr;
	}

	public GameDataEditor.GDECharacterBasicData getBaseDt()
	{
		return _baseDt;
	}

	public string getUnitType()
	{
		return _baseUnitType;
	}

	public string getAttackType()
	{
		return _baseAttackType;
	}

	public float getRange()
	{
		// The item attack range bonus is added to all three range getters.
		return _baseRange + _myReinforceStat._reinforceRange + _myDeltaStat._deltaRange + _myItemStat._itemAttackRange;
	}

	public float getRangeEnd()
	{
		return _baseRangeEnd + _myReinforceStat._reinforceRangeEnd + _myDeltaStat._deltaRangeEnd + _myItemStat._itemAttackRange;
	}

	public float getAttackRange()
	{
		return _baseAttackRange + _myReinforceStat._reinforceAttackRange + _myItemStat._itemAttackRange;
	}

	public float getMoveSpeed()
	{
		if(_baseMoveSpeed == 0)
			return 0f;

		return _baseMoveSpeed + _myDeltaStat._deltaMoveSpeed + _myItemStat._itemMoveSpeed;
	}

	public int getAttackMaxCount()
	{
		// The item count is a float that gets truncated, so 1.9 counts as 1.
		return _baseAttackMaxCount + _myReinforceStat._reinforceAttackMaxCount + _myDeltaStat._deltaAttackMaxCount + (int)_myItemStat._itemAttackMaxCount;
	}

	public float getAttackDelay()
	{
		return _baseAttackDelay + _myDeltaStat._deltaAttackDelay;
	}

	public float getAttackSpeed()
	{
		// Only the item bonus is returned; there is no base value.
		return _myItemStat._itemAttackSpeed;
	}

	public float getAttackAfterDelay()
	{
		return _baseAttackAfterDelay + _myDeltaStat._deltaAttackAfterDelay;
	}

	public float getAttackDelayRandom()
	{
		return _baseAttackDelayRandom + _myDeltaStat._deltaAttackDelayRandom;
	}
	
	public float getHP()
	{
		// Example: 140 HP with no enhancement or delta and a 0.15 item percentage gives 140 * 1.15
		// = 161.
		return (_baseHP + _baseEnhanceHP + _myDeltaStat._deltaHP) * (1f + _myItemStat._itemHpPercent);
	}

	public float getAttackDamage()
	{
		return (_baseAttackDamage + _baseEnhanceDamage + _myDeltaStat._deltaAttackDamage) * (1f + _myItemStat._itemAttackDamage);
	}

	/// <summary>
	/// The same sum as getAttackDamage but without the item percentage; getAttackDamageUi below
	/// also leaves out enhancement.
	/// </summary>
	public float getBaseAttackDamage()
	{
		return _baseAttackDamage + _baseEnhanceDamage + _myDeltaStat._deltaAttackDamage ;
   
	}
    
	public float getAttackDamageUi()
	{
		return _baseAttackDamage + _myDeltaStat._deltaAttackDamage;
	}

	public float getEnhanceDamage()
	{
		return _baseEnhanceDamage;
	}

	public float getItemCoolTime()
	{
		return  _myItemStat._itemSkillCoolTime;
	}

	public float getItemSkillDamage()
	{
		return _myItemStat._itemSkillDamage;
	}
	
	public float getItemSkillCost()
	{
		return _myItemStat._itemSkillCost;
	}

	public float getMagicDamage()
	{
		return _baseMagicDamage + _myDeltaStat._deltaMagicDamage;
	}
	
	public float getArmor()
	{
		return _baseArmor + _myDeltaStat._deltaArmor;
	}

	public float getMagicResist()
	{
		return _baseMagicResist + _myDeltaStat._deltaMagicResist;
	}

	public float getCriticalRate()
	{
		return _baseCriticalRate + _myDeltaStat._deltaCriticalRate;
	}

	public float getCriticalDamage()
	{
		return _baseCriticalDamage + _myDeltaStat._deltaCriticalDamage;
	}

	public float getHPRegen()
	{
		return _baseHPRegen + _myDeltaStat._deltaHPRegen;
	}

	public sAttackPower getAttackPower()
	{
		// Built from the item-scaled physical damage and the unscaled magic damage.
		return new sAttackPower(getAttackDamage(), getMagicDamage());
	}
}
