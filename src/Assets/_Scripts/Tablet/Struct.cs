/*
 * Serializable records of player progress: hero and tower entries with ownership, level, deck
 * slot, enhancement and cost fields, plus plain counter holders for waves, gate, minion, bowman,
 * auto-balancing and interstitial ads. The hero and tower constructors read DBLoader tables, so
 * those tables must be loaded before a new entry is built.
 */
using UnityEngine;
using GameDataEditor;

[System.Serializable]
public class HeroData
{
    public ePrefabs _myKind;
    public bool _bOwned;
    public int _myLv;
    public int[] _skillLv;
    public int _myDeckNum;
    public int _levelUpCost;
    public int _enhanceLv;
    public int _enhanceNeedNum;

    /// <summary>
    /// Only allocates the three skill slots; kind, level and cost stay at zero here.
    /// </summary>
    public HeroData()
    {
        _skillLv = new int[3];

    }

    public HeroData(ePrefabs inKind)
    {
        _bOwned = false;
        _skillLv = new int[3];
        _myKind = inKind;
        _myLv = 1;
        _myDeckNum = 0;
        _enhanceLv = 0;
        _enhanceNeedNum = 1;
        

        // Cost reads upgrade row 5 and the first reward row; SquareLv uses integer division, so
        // levels 1 to 9 give 0 and, with a nonzero UpgradeVal[1], the cost reduces to CostFirst
        // (CostFirst 100 yields 100).
        int CostFirst = DBLoader.upgradeDts[5].CostFirst;
        int Cost = DBLoader.upgradeDts[5].CostIncrease;
        float rwVar = DBLoader.rewardDts[0].UpgradeVal[0];
        int SquareLv = _myLv / 10;
        float rwVar2 = DBLoader.rewardDts[0].UpgradeVal[1];
        _levelUpCost = (int)System.Math.Round(CostFirst + Cost * rwVar * ((SquareLv * SquareLv / rwVar2) + SquareLv));

        // Skill levels end as {1, 1, 0}.
        for (int i = 0; i < 3; i++)
        {
            _skillLv[i] = 1;
            if (i == 2)
            {
                _skillLv[2] = 0;
            }
        }
    }
}

/// <summary>
/// Adds face sprites to the hero fields but carries no Serializable attribute of its own.
/// </summary>
public class HeroUIData : HeroData
{
    public Sprite[] _faceSpr;
}

[System.Serializable]
public class TowerData
{
    public bool _bOwned;
    public ePrefabs _myKind;
    public int _myLv;
    public int _starGrade;
    public int _upgradeCost;
    public int _obtainNum;
    public int _myDeckNum;
    public int _enhanceLv;
    public int _reinforce1Lv;
    public int _reinforce2Lv;
    public int _enhanceNeedNum;
    public int _accumulatedStone;

    public TowerData(ePrefabs inKind)
    {
        _bOwned = false;
        _myKind = inKind;
        _myLv = 1;
        string tempName = _myKind.ToString();
        // Star grade is the enum name's last character parsed as an integer, so a name ending in
        // "3" gives 3; a non-digit there makes Convert.ToInt32 throw.
        _starGrade = System.Convert.ToInt32(tempName.Substring(tempName.Length - 1));

        int CostFirst = DBLoader.upgradeDts[6].CostFirst;
        int Cost = DBLoader.upgradeDts[6].CostIncrease;
        float rwVar = DBLoader.rewardDts[0].UpgradeVal[0];
        int SquareLv = _myLv / 10;
        float rwVar2 = DBLoader.rewardDts[0].UpgradeVal[1];
        // Same formula as the hero cost but from upgrade row 6, so at level 1 it also comes to
        // CostFirst.
        _upgradeCost = (int)System.Math.Round(CostFirst + Cost * rwVar * ((SquareLv * SquareLv / rwVar2) + SquareLv));
        _obtainNum = 0;
        _myDeckNum = 0;
        _enhanceLv = 0;
        _reinforce1Lv = 0;
        _reinforce2Lv = 0;
        _enhanceNeedNum = 1;

        _accumulatedStone = 0;
    }

}


[System.Serializable]
public class WaveData
{
    public int idx;
    public int groupMaxCount;
    public float groupAccumNum;
    public int groupPtrnType;
    public int monSpwanType;
    public int monLevel;
    public int oldReturnStone;
    /// <summary>
    /// Only counter with an initializer, so a new WaveData starts with best wave 1.
    /// </summary>
    public int _myBestWaveIdx = 1;
    public bool _bWaveSkip;

}

[System.Serializable]
public class GateData
{
    public int lv;

    public int enhanceLv;
    public int enhanceNeedNum;
}

[System.Serializable]
public class MinionData
{
    public int lv;

    public int enhanceLv;
    public int enhanceNeedNum;
}

[System.Serializable]
public class BowmanData
{
    public int statLv;
}

[System.Serializable]
public class AutoBalanceData
{
    public int playCount;
    public int winCount;
    public int lossCount;
    public float monAvgLevel;
    public int adsCount;
}

[System.Serializable]
public class InterstitialData
{
    public string _authTime;
    public bool _bOnOff;
    public int _welcomeLobbyCnt;
    public int _waveStreamClearCnt;
    public int _waveMultipleClearCnt;
    public int _returnCnt;
    public int _adsTimeCnt;
}
