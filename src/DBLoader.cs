/*
 * Holds the game's GameDataEditor tables in static lists and answers lookups over them, plus
 * helpers that register loaded assets into Global dictionaries. Init must run first to create
 * every list, then Load appends each table returned by GDEDataManager.GetAllItems into its list
 * through CopyList; calling Load twice without Init in between doubles every table. Most Get
 * methods scan one list linearly and return the first match, or null when nothing matches, while
 * boss and gem boxes are read by list position instead. The set...Dic methods add each asset under
 * a key built from its file name and keep the first asset when names repeat.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;


/// <summary>
/// Static, so every table is shared state for the whole process; nothing here stops a read before
/// Init and Load, when the lists are still null or empty.
/// </summary>
public static class DBLoader
{
    private static List<GDEGameVersionData> _gameVersionDts;
    private static List<GDELayerData> _layerDts;
    private static List<GDEBonusWPData> _bonusWPDts; // 보너스 파라미터
    private static List<GDECharacterBasicData> _characterBasicDts; // 캐릭터 파라미터 
    private static List<GDECharacterGrowthData> _characterGrowthDts; // 캐릭터 성장 파라미터
    /// <summary>
    /// Filled from the GDEChampWaveData table and exposed as bossWaveDts; no lookup method below
    /// reads it.
    /// </summary>
    private static List<GDEChampWaveData> _champWaveDts; // 보스 파라미터
    private static List<GDEAutoWaveData> _autoWaveDts; // auto batch gold list
    private static List<GDEWavePatternData> _wavePtrnDts; // wave pattern paramiter
    private static List<GDEUpgradeData> _upgradeDts; // upgrade paramiter
    private static List<GDERewardData> _rewardDts;  //  brinik game reward paramiter
    private static List<GDEStringTableData> _stringDts; // 언어 파라미터
    private static List<GDEExtraValueData> _extraValDts; // 몬스터 기믹 발생확률 파라미터

    private static List<GDETowerGatchaData> _towerGachaDts; // 타워 기믹 발생확률 파라미터
    private static List<GDEShopData> _shopDts;  // 상점 파라미터
    private static List<GDEBldgData> _bldgDts; // 건물 파라미터

    private static List<GDESkillData> _skillDts;  //스킬 파라미터

    private static List<GDETalentsData> _talentsDts; // 특성 파라미터
    private static List<GDETalentsExpData> _talentsExpDts; // 특성 경험치 파라미터
    private static List<GDENeedStoneData> _needStone;
    /// <summary>
    /// Filled from the same GDEChampWaveData table as _champWaveDts, so both lists end up with the
    /// same rows; GetChampWaveListData and GetChampWaveData read only this one.
    /// </summary>
    private static List<GDEChampWaveData> _champDts; // 점령전 파라미터
    private static List<GDESkinShopData> _skinShopDts; // skin parameter

    private static List<GDEStageData> _stageDts; // stage parameter
    private static List<GDEEtcStageData> _etcStageDts;
    private static List<GDEInfinityRewardData> _infinityReward; // 재화 회수 보상 파라미터

    private static List<GDEMonDropRateData> _monDropDts;// 몹 드랍 발생확률 파라미터

    private static List<GDEItemData> _itemDts; // 아이템 파라미터
    private static List<GDEEquipmentData> _equiDts; // 장비 파라미터
    private static List<GDEGemData> _gemDts; // 젬 파라미터
    private static List<GDEPrefixData> _prefixDts; // 옵션박스 prefix 파라미터
    private static List<GDESuffixData> _suffixDts; // 옵션박스 suffix 파라미터
    private static List<GDEOptionsData> _optionDts; // 옵션박스 options 파라미터
    private static List<GDEAbiltiesData> _abilDts; // 옵션박스 abilities 파라미터
    private static List<GDEItemBoxData> _itemBoxDts; // 옵션박스 box 파라미터
    private static List<GDEBossBoxData> _bossBoxDts; // 보스박스 box 파라미터
    private static List<GDEGemBoxData> _gemBoxDts; // 보석박스 box 파라미터
    private static List<GDEEtcValuesData> _itemEtcDts; // 기타 값 파라미터

    /// <summary>
    /// The public getters return the live lists rather than copies, so a caller that adds or
    /// removes entries changes what every later lookup in this class sees.
    /// </summary>
    public static List<GDEGameVersionData> gameVersionDts
    {
        get { return _gameVersionDts; }
    }
    public static List<GDELayerData> layerDts
    {
        get { return _layerDts; }
    }
    public static List<GDEBonusWPData> bonusWPDts
    {
        get { return _bonusWPDts; }
    }
    public static List<GDECharacterBasicData> characterBasicDts
    {
        get { return _characterBasicDts; }
    }
    
    public static List<GDECharacterGrowthData> characterGrowthDts
    {
        get { return _characterGrowthDts; }
    }
    
    /// <summary>
    /// The public name differs from the field: bossWaveDts returns _champWaveDts.
    /// </summary>
    public static List<GDEChampWaveData> bossWaveDts
    {
        get { return _champWaveDts; }
    }
    public static List<GDEAutoWaveData> autoWaveDts
    {
        get { return _autoWaveDts; }
    }
    public static List<GDEWavePatternData> wavePtrnDts
    {
        get { return _wavePtrnDts; }
    }
    public static List<GDEUpgradeData> upgradeDts
    {
        get { return _upgradeDts; }
    }
    public static List<GDERewardData> rewardDts
    {
        get { return _rewardDts; }
    }
    public static List<GDEStringTableData> stringDts
    {
        get { return _stringDts; }
    }
    public static List<GDEExtraValueData> extraValDts
    {
        get { return _extraValDts; }
    }


    public static List<GDETowerGatchaData> towerGachaDts
    {
        get { return _towerGachaDts; }
    }
    public static List<GDEShopData> shopDts
    {
        get { return _shopDts; }
    }
    public static List<GDEBldgData> bldgDts
    {
        get { return _bldgDts; }
    }

    public static List<GDESkillData> skillDts
    {
        get { return _skillDts; }
    }

    public static List<GDETalentsData> talentsDts
    {
        get { return _talentsDts; }
    }
    public static List<GDETalentsExpData> talentsExpDts
    {
        get { return _talentsExpDts; }
    }

    public static List<GDENeedStoneData> needStone
    {
        get { return _needStone; }
    }

    public static List<GDEChampWaveData> champDts
    {
        get { return _champDts; }
    }

    public static List<GDESkinShopData> skinShopDts
    {
        get { return _skinShopDts; }
    }

    public static List<GDEStageData> stageDts
    {
        get { return _stageDts; }
    }

    public static List<GDEEtcStageData> etcStageDts
    {
        get { return _etcStageDts; }
    }

    public static List<GDEInfinityRewardData> infinityReward
    {
        get { return _infinityReward; }
    }

    private static List<GDEMonDropRateData> monDropDts
    {
        get { return _monDropDts; }
    }

    public static List<GDEItemData> itemDts
    {
        get { return _itemDts; }
    }

    private static List<GDEEquipmentData> equiDts
    {
        get { return _equiDts; }
    }
    private static List<GDEGemData> gemDts
    {
        get { return _gemDts; }
    }
    private static List<GDEPrefixData> prefixDts
    {
        get { return _prefixDts; }
    }
    private static List<GDESuffixData> suffixDts
    {
        get { return _suffixDts; }
    }
    private static List<GDEOptionsData> optionDts
    {
        get { return _optionDts; }
    }
    private static List<GDEAbiltiesData> abilDts
    {
        get { return _abilDts; }
    }
    private static List<GDEItemBoxData> itemBoxDts
    {
        get { return _itemBoxDts; }
    }
    private static List<GDEBossBoxData> bossBoxDts
    {
        get { return _bossBoxDts; }
    }
    private static List<GDEGemBoxData> gemBoxDts
    {
        get { return _gemBoxDts; }
    }
    public static List<GDEEtcValuesData> itemEtcDts
    {
        get { return _itemEtcDts; }
    }
    /// <summary>
    /// Replaces every table with a new empty list. Calling it again throws away loaded data, so
    /// Load must follow it again; Load itself relies on these lists existing and would throw on a
    /// null field.
    /// </summary>
    public static void Init()
    {
        _gameVersionDts = new List<GDEGameVersionData>();
        _layerDts = new List<GDELayerData>();
        _bonusWPDts = new List<GDEBonusWPData>();
        _characterBasicDts = new List<GDECharacterBasicData>();
        _characterGrowthDts = new List<GDECharacterGrowthData>();
        _champWaveDts = new List<GDEChampWaveData>();
        _autoWaveDts = new List<GDEAutoWaveData>();
        _wavePtrnDts = new List<GDEWavePatternData>();
        _upgradeDts = new List<GDEUpgradeData>();
        _rewardDts = new List<GDERewardData>();
        _stringDts = new List<GDEStringTableData>();
        _extraValDts = new List<GDEExtraValueData>();


        _towerGachaDts = new List<GDETowerGatchaData>();
        _shopDts = new List<GDEShopData>();
        _bldgDts = new List<GDEBldgData>();
        _skillDts = new List<GDESkillData>();
        _talentsDts = new List<GDETalentsData>();
        _talentsExpDts = new List<GDETalentsExpData>();
        _skinShopDts = new List<GDESkinShopData>();
        _stageDts = new List<GDEStageData>();
        _etcStageDts = new List<GDEEtcStageData>();
        _infinityReward = new List<GDEInfinityRewardData>();
        _needStone = new List<GDENeedStoneData>();
        _champDts = new List<GDEChampWaveData>();

        _monDropDts = new List<GDEMonDropRateData>();
        _itemDts = new List<GDEItemData>();
        _equiDts = new List<GDEEquipmentData>();
        _gemDts = new List<GDEGemData>();
        _prefixDts = new List<GDEPrefixData>();
        _suffixDts = new List<GDESuffixData>();
        _optionDts = new List<GDEOptionsData>();
        _abilDts = new List<GDEAbiltiesData>();

        _itemBoxDts = new List<GDEItemBoxData>();
        _bossBoxDts = new List<GDEBossBoxData>();
        _gemBoxDts = new List<GDEGemBoxData>();

        _itemEtcDts = new List<GDEEtcValuesData>();

    }

    /// <summary>
    /// Appends rather than replaces: anything already in copy stays, which is why Load needs the
    /// fresh lists from Init to mirror the source exactly. Elements are added as they are, not
    /// cloned, and a null value throws as soon as Count is read.
    /// </summary>
    public static void CopyList<T>(List<T> value, List<T> copy)
    {
        for (int i = 0; i < value.Count; i++) copy.Add(value[i]);
    }

    /// <summary>
    /// Fills each static list from the matching GameDataEditor table in one pass. The order of the
    /// calls does not matter because no table here reads another while loading.
    /// </summary>
    public static void Load()
    {
        // 리스트 복사
        CopyList(GDEDataManager.GetAllItems<GDEGameVersionData>(), _gameVersionDts);
        CopyList(GDEDataManager.GetAllItems<GDELayerData>(), _layerDts);
        CopyList(GDEDataManager.GetAllItems<GDEBonusWPData>(), _bonusWPDts);
        CopyList(GDEDataManager.GetAllItems<GDECharacterBasicData>(), _characterBasicDts);
        CopyList(GDEDataManager.GetAllItems<GDECharacterGrowthData>(), _characterGrowthDts);
        CopyList(GDEDataManager.GetAllItems<GDEChampWaveData>(), _champWaveDts);
        CopyList(GDEDataManager.GetAllItems<GDEAutoWaveData>(), _autoWaveDts);
        CopyList(GDEDataManager.GetAllItems<GDEWavePatternData>(), _wavePtrnDts);
        CopyList(GDEDataManager.GetAllItems<GDEUpgradeData>(), _upgradeDts);
        CopyList(GDEDataManager.GetAllItems<GDERewardData>(), _rewardDts);
        CopyList(GDEDataManager.GetAllItems<GDEStringTableData>(), _stringDts);
        CopyList(GDEDataManager.GetAllItems<GDEExtraValueData>(), _extraValDts);
        
        CopyList(GDEDataManager.GetAllItems<GDETowerGatchaData>(), _towerGachaDts);
        CopyList(GDEDataManager.GetAllItems<GDEShopData>(), _shopDts);
        CopyList(GDEDataManager.GetAllItems<GDEBldgData>(), _bldgDts);
        CopyList(GDEDataManager.GetAllItems<GDESkillData>(), _skillDts);

        CopyList(GDEDataManager.GetAllItems<GDETalentsData>(), _talentsDts);
        CopyList(GDEDataManager.GetAllItems<GDETalentsExpData>(), _talentsExpDts);
        CopyList(GDEDataManager.GetAllItems<GDENeedStoneData>(), _needStone);
        CopyList(GDEDataManager.GetAllItems<GDEChampWaveData>(), _champDts);


        CopyList(GDEDataManager.GetAllItems<GDEItemData>(), _itemDts);
        CopyList(GDEDataManager.GetAllItems<GDEEquipmentData>(), _equiDts);
        CopyList(GDEDataManager.GetAllItems<GDEGemData>(), _gemDts);
        CopyList(GDEDataManager.GetAllItems<GDEPrefixData>(), _prefixDts);
        CopyList(GDEDataManager.GetAllItems<GDESuffixData>(), _suffixDts);
        CopyList(GDEDataManager.GetAllItems<GDEOptionsData>(), _optionDts);
        CopyList(GDEDataManager.GetAllItems<GDEAbiltiesData>(), _abilDts);
        CopyList(GDEDataManager.GetAllItems<GDEItemBoxData>(), _itemBoxDts);
        CopyList(GDEDataManager.GetAllItems<GDEBossBoxData>(), _bossBoxDts);
        CopyList(GDEDataManager.GetAllItems<GDEGemBoxData>(), _gemBoxDts);
        CopyList(GDEDataManager.GetAllItems<GDEEtcValuesData>(), _itemEtcDts);
        CopyList(GDEDataManager.GetAllItems<GDEMonDropRateData>(), _monDropDts);
        CopyList(GDEDataManager.GetAllItems<GDESkinShopData>(), _skinShopDts);
        CopyList(GDEDataManager.GetAllItems<GDEStageData>(), _stageDts);
        CopyList(GDEDataManager.GetAllItems<GDEEtcStageData>(), _etcStageDts);
        CopyList(GDEDataManager.GetAllItems<GDEInfinityRewardData>(), _infinityReward);
    }


    /// <summary>
    /// Collects every row for the stage regardless of difficulty into a new list; a stage with no
    /// rows gives an empty list, not null.
    /// </summary>
    public static List<GDEChampWaveData> GetChampWaveListData(int stageIdx)
    {
        List<GDEChampWaveData> list = new List<GDEChampWaveData>();
        for (int i = 0; i < _champDts.Count; i++)
        {
            if (_champDts[i].StageIndex == stageIdx)
            {
                list.Add(_champDts[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the first row matching both stage and difficulty, or null if the pair is absent.
    /// </summary>
    public static GDEChampWaveData GetChampWaveData(int stageIdx, eDifficulty diff)
    {

        for (int i = 0; i < _champDts.Count; i++)
        {
            // The difficulty is compared by enum member name with case-sensitive string equality,
            // so the data's Difficulty text must spell the eDifficulty name exactly.
            if (_champDts[i].StageIndex == stageIdx && _champDts[i].Difficulty == diff.ToString())
            {
                return _champDts[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Needs at least two rows, because it reads the second-to-last entry first. The result is the
    /// first row whose NeedWave is greater than wave, and past the second-to-last threshold it is
    /// the last row. For example, with NeedWave values 10, 20, 30: wave 5 gives the 10 row, wave 15
    /// gives the 20 row, wave 20 gives the 30 row, and wave 25 is over 20 and also gives the 30
    /// row.
    /// </summary>
    public static GDEInfinityRewardData GetInfinityRewardData(int wave)
    {
        // Past the second-to-last threshold the last row is returned directly, so waves beyond
        // every threshold still get a reward instead of falling out of the loop.
        if (wave > _infinityReward[_infinityReward.Count - 2].NeedWave)
        {
            return _infinityReward[_infinityReward.Count - 1];
        }
        else
        {
            // Scans in list order, so the tiers come out right only when the rows are stored with
            // NeedWave ascending.
            for (int i = 0; i < _infinityReward.Count; i++)
            {
                if (_infinityReward[i].NeedWave > wave)
                {
                    return _infinityReward[i];
                }
            }
        }
        
        // Reached only when no row in the scan has a NeedWave above wave.
        return null;
    }

    /// <summary>
    /// Same pattern as the other lookups: a linear scan by Level, where the first match wins over
    /// any duplicate and a miss gives null.
    /// </summary>
    public static GDENeedStoneData GetNeedStoneData(int level)
    {
        for (int i = 0; i < _needStone.Count; i++)
        {
            if (_needStone[i].Level == level)
            {
                return _needStone[i];
            }
        }
        return null;
    }

    public static GDEStageData GetStageData(int stage)
    {
        for (int i = 0; i < _stageDts.Count; i++)
        {
            if(_stageDts[i].StageIndex == stage )
            {
                return _stageDts[i];
            }
        }
        return null;
    }

    public static GDESkinShopData GetSkinData(int idx)
    {
        for (int i = 0; i < _skinShopDts.Count; i++)
        {
            if (_skinShopDts[i].Index == idx)
            {
                return _skinShopDts[i];
            }
        }
        return null;
    }

    public static GDEUpgradeData GetUpgradeData(string costKind)
    {
        for (int i = 0; i < _upgradeDts.Count; i++)
        {
            if (_upgradeDts[i].CostKind == costKind)
            {
                return _upgradeDts[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the Exp value itself, not the row; a missing level gives 0, which callers cannot
    /// tell apart from a row whose Exp is 0.
    /// </summary>
    public static int GetTalentsExpData(int level)
    {
        for (int i = 0; i < _talentsExpDts.Count; i++)
        {
            if (_talentsExpDts[i].LV == level)
            {
                return _talentsExpDts[i].Exp;
            }
        }
        return 0;
    }
    

    /// <summary>
    /// Overload that looks up by the IndexName text; the int overload below matches IndexNo
    /// instead.
    /// </summary>
    public static GDETalentsData GetTalentsData(string index)
    {
        for (int i = 0; i < _talentsDts.Count; i++)
        {
            if (_talentsDts[i].IndexName == index)
            {
                return _talentsDts[i];
            }
        }
        return null;
    }

    public static GDETalentsData GetTalentsData(int index)
    {
        for (int i = 0; i < _talentsDts.Count; i++)
        {
            if (_talentsDts[i].IndexNo == index)
            {
                return _talentsDts[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Reads _monDropDts directly; the private monDropDts getter adds nothing to this.
    /// </summary>
    public static GDEMonDropRateData GetMonDropData(string indexName)
    {
        for (int i = 0; i < _monDropDts.Count; i++)
        {
            if (_monDropDts[i].IndexName == indexName)
            {
                return _monDropDts[i];
            }
        }
        return null;
    }

    public static GDESkillData GetSkillData(string indexName)
    {
        for (int i = 0; i < _skillDts.Count; i++)
        {
            if (_skillDts[i].IndexName == indexName)
            {
                return _skillDts[i];
            }
        }
        return null;
    }


    public static GDECharacterBasicData GetCharacterBasicData(string indexName)
    {
        for (int i = 0; i < _characterBasicDts.Count; i++)
        {
            if (_characterBasicDts[i].IndexName == indexName)
            {
                return _characterBasicDts[i];
            }
        }

        return null;
    }


    public static GDEAbiltiesData GetAbilData(int abilIdx)
    {
        for (int i = 0; i < _abilDts.Count; i++)
        {
            if (_abilDts[i].Index == abilIdx)
            {
                return _abilDts[i];
            }
        }

        return null;
    }

    public static GDEOptionsData GetOptionData(int optionIdx)
    {
        for (int i = 0; i < _optionDts.Count; i++)
        {
            if (_optionDts[i].Index == optionIdx)
            {
                return _optionDts[i];
            }
        }

        return null;
    }

    public static GDEPrefixData GetPrefixData(int prefixIdx)
    {
        for (int i = 0; i < _prefixDts.Count; i++)
        {
            if (_prefixDts[i].Index == prefixIdx)
            {
                return _prefixDts[i];
            }
        }

        return null;
    }

    public static GDESuffixData GetSuffixData(int suffixIdx)
    {
        for (int i = 0; i < _suffixDts.Count; i++)
        {
            if (_suffixDts[i].Index == suffixIdx)
            {
                return _suffixDts[i];
            }
        }

        return null;
    }


    

    public static GDEItemBoxData GetItemBoxData(int boxNo)
    {
        for (int i = 0; i < _itemBoxDts.Count; i++)
        {
            if (_itemBoxDts[i].Index == boxNo)
            {
                return _itemBoxDts[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Takes a list position, not the row's own index field; valid positions are 0 to
    /// GetBossBoxMaxCount() minus 1, and anything outside that throws ArgumentOutOfRangeException.
    /// </summary>
    public static GDEBossBoxData GetBossBoxData(int boxNo)
    {
        return _bossBoxDts[boxNo];        
    }

    /// <summary>
    /// Gives the upper bound for GetBossBoxData: with 5 rows, positions 0 to 4 are valid.
    /// </summary>
    public static int GetBossBoxMaxCount()
    {
        return _bossBoxDts.Count;
    }

    /// <summary>
    /// Like GetBossBoxData, this reads by position, so gemNo must be below GetGemBoxMaxCount().
    /// </summary>
    public static GDEGemBoxData GetGemBoxData(int gemNo)
    {
        return _gemBoxDts[gemNo];
    }

    public static int GetGemBoxMaxCount()
    {
        return _gemBoxDts.Count;
    }

    

    
    public static GDEItemData GetItemData(int itemNo)
    {
        for (int i = 0; i < _itemDts.Count; i++)
        {
            if (_itemDts[i].Index == itemNo)
            {
                return _itemDts[i];
            }
        }
        return null;
    }

    public static GDEEquipmentData GetEquipmentData(int itemNo)
    {
        for (int i = 0; i < _equiDts.Count; i++)
        {
            if (_equiDts[i].Index == itemNo)
            {
                return _equiDts[i];
            }
        }
        return null;
    }

    public static GDEGemData GetGemData(int gemNo)
    {
        for (int i = 0; i < _gemDts.Count; i++)
        {
            if (_gemDts[i].Index == gemNo)
            {
                return _gemDts[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Walks the item table and keeps items whose Type is exactly "Gem" and whose gem row has the
    /// given tier, in item-table order. Every such item needs a gem row with the same Index,
    /// because a null from GetGemData makes the Tier read throw.
    /// </summary>
    public static List<GDEItemData> GetGemTierList(int tier)
    {
        List<GDEItemData> list = new List<GDEItemData>();
        for( int i = 0; i < _itemDts.Count; i++)
        {
            if( _itemDts[i].Type == "Gem")
            {
                if(GetGemData(_itemDts[i].Index).Tier == tier)
                {
                    list.Add(_itemDts[i]);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Same approach as GetGemTierList, but for items whose Type is "Equipment", reading Tier from
    /// the matching equipment row; that row must exist.
    /// </summary>
    public static List<GDEItemData> GetItemTierList(int tier)
    {
        List<GDEItemData> list = new List<GDEItemData>();
        for (int i = 0; i < _itemDts.Count; i++)
        {
            if (_itemDts[i].Type == "Equipment")
            {
                if (GetEquipmentData(_itemDts[i].Index).Tier == tier)
                {
                    list.Add(_itemDts[i]);
                }
            }
        }

        return list;
    }



    /// <summary>
    /// Overload that matches the numeric Index; the string overload below matches Name with
    /// case-sensitive equality.
    /// </summary>
    public static GDEShopData GetShopData(int indexNo)
    {
        for (int i = 0; i < _shopDts.Count; i++)
        {
            if (_shopDts[i].Index == indexNo)
            {
                return _shopDts[i];
            }
        }
        return null;
    }

    public static GDEShopData GetShopData(string name)
    {
        for (int i = 0; i < _shopDts.Count; i++)
        {
            if (_shopDts[i].Name == name)
            {
                return _shopDts[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Matches IndexName; the int overload below matches the numeric Index instead.
    /// </summary>
    public static GDEBldgData GetBldgData(string indexName)
    {
        for (int i = 0; i < _bldgDts.Count; i++)
        {
            if (_bldgDts[i].IndexName == indexName)
            {
                return _bldgDts[i];
            }
        }
        return null;
    }

    public static GDEBldgData GetBldgData(int bldgNo)
    {
        for (int i = 0; i < _bldgDts.Count; i++)
        {
            if (_bldgDts[i].Index == bldgNo)
            {
                return _bldgDts[i];
            }
        }
        return null;
    }


    
    /// <summary>
    /// Registers prefab assets under the ePrefabs value parsed from each file name; entries whose
    /// key is already present are skipped, so the first asset with a given name wins.
    /// </summary>
    public static void setPrefabDic(object[] files)
    {
        // Logs the number of files as a warning.
        Debug.LogWarning(files.Length);
        for (int i = 0; i < files.Length; i++)
        {
            GameObject obj;
            // Enum.Parse is case-sensitive here and throws ArgumentException when the file name is
            // not an ePrefabs member, which stops registration of the remaining files.
            if (!Global._prefabDic.TryGetValue((ePrefabs)System.Enum.Parse(typeof(ePrefabs), Util.GetFileName(files[i].ToString())), out obj))
            {
                // The key is parsed a second time here, and the cast throws InvalidCastException
                // if an element is not a GameObject.
                Global._prefabDic.Add((ePrefabs)System.Enum.Parse(typeof(ePrefabs), Util.GetFileName(files[i].ToString())), (GameObject)files[i]);
            }
        }
    }

    /// <summary>
    /// Adds each sprite to Global._sprDic under its file-name key unless that key is already
    /// present, so a repeated name keeps the sprite that came first in the array.
    /// </summary>
    public static void setSpriteDic(Sprite[] files)
    {
        for (int i = 0; i < files.Length; i++)
        {
            Sprite obj;
            if (!Global._sprDic.TryGetValue(Util.GetFileName(files[i].ToString()), out obj))
            {
                Global._sprDic.Add(Util.GetFileName(files[i].ToString()), files[i]);
            }
        }
    }

    /// <summary>
    /// Same first-wins registration into Global._SSdDic for Spine skeleton data assets.
    /// </summary>
    public static void setSSDataAssetDic(Spine.Unity.SkeletonDataAsset[] files)
    {
        for (int i = 0; i < files.Length; i++)
        {
            Spine.Unity.SkeletonDataAsset obj;
            if (!Global._SSdDic.TryGetValue(Util.GetFileName(files[i].ToString()), out obj))
            {
                Global._SSdDic.Add(Util.GetFileName(files[i].ToString()), files[i]);
            }
        }
    }    
    
    /// <summary>
    /// Same logic as setSSDataAssetDic, but into the separate Global._spineBldgDic, so building
    /// skeletons and other skeletons never collide on a key.
    /// </summary>
    public static void setSpineBldgAssetDic(Spine.Unity.SkeletonDataAsset[] files)
    {
        for (int i = 0; i < files.Length; i++)
        {
            Spine.Unity.SkeletonDataAsset obj;
            if (!Global._spineBldgDic.TryGetValue(Util.GetFileName(files[i].ToString()), out obj))
            {
                Global._spineBldgDic.Add(Util.GetFileName(files[i].ToString()), files[i]);
            }
        }
    }


    /// <summary>
    /// Every character of delimStr acts as its own separator, not the whole string:
    /// SplitString("a,b;c", ",;") gives "a", "b", "c". Adjacent separators produce empty entries,
    /// because String.Split keeps them by default.
    /// </summary>
    public static string[] SplitString(string str, string delimStr)
    {
        char[] delimiter = delimStr.ToCharArray();
        return str.Split(delimiter);
    }

    


    /// <summary>
    /// Rotates the 32 bits of value left by 4 and then subtracts 3918. For example, 1 becomes 16
    /// and then -3902, and 268435456 (only bit 28 set) rotates to 1 and then becomes -3917.
    /// </summary>
    public static int GetInt(int value)
    {
        // Reinterpreting as uint makes the right shift logical, so the top bits move into the low
        // end without sign extension.
        uint convert = (uint)value;

        // The left shift drops the top 4 bits and the right shift by 28 brings those same 4 bits
        // back as the lowest ones; OR joins the halves into a full rotation.
        int result = (int)(convert << 4) | ((int)(convert >> 28));
        // Runs unchecked by default, so results near int.MinValue wrap around instead of throwing.
        result -= 3918;
        
        return result;
    }
}
