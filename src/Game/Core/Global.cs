using System.Collections.Generic;
using GameDataEditor;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

// Game-wide state and lookups shared by every scene.
public static class Global
{
    // Loaded once at start (UIGameAwake, TextLoader, DBLoader)
    public static Dictionary<string, string> _textDic;
    public static Dictionary<string, Sprite> _sprDic;
    public static Dictionary<ePrefabs, GameObject> _prefabDic;
    public static Dictionary<string, SkeletonDataAsset> _SSdDic;
    public static Dictionary<string, SkeletonDataAsset> _spineBldgDic;
    public static Dictionary<ePrefabs, GDECharacterBasicData> _charBasicDtDic;
    public static Dictionary<ePrefabs, GDECharacterGrowthData> _charGrowthDtDic;

    // Interstitial rules from check_auth, keyed by condition ("1".."4")
    public static Dictionary<string, CHECK_AUTH_INTERSTITIAL> _intstConditionDic = new Dictionary<string, CHECK_AUTH_INTERSTITIAL>();

    // Full-screen fade panel of the current UIRoot
    public static Image _blackPannel;

    public static eGameStatus _gameStat;
    public static eNowGameMode _nowGameMode;
    public static bool _bDuringStage;
    public static bool _bDuringChampMode;
    public static Vector3 _wpIconPos;
    public static int _entityIdNumber;

    // Localised text; a key with no text shows the key itself.
    public static string getText(string key)
    {
        string text;
        if (_textDic != null && key != null && _textDic.TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }

    public static CONEntity playParticle(ePrefabs eff, Vector3 pos)
    {
        return GameSceneClass._gMGPool.createObj(eff, pos);
    }

    // Upward speed that brings a throw with horizontal speed xVel from startX down at targetX at the same height.
    public static float getYvel(float targetX, float startX, float xVel)
    {
        float speed = Mathf.Abs(xVel);
        if (speed <= 0f)
        {
            return 0f;
        }
        float flightTime = Mathf.Abs(targetX - startX) / speed;
        return -Environments._gravity * flightTime * 0.5f;
    }

    // Drops one wonder point (mana) at pos; CONWp counts itself down when collected or expired.
    public static void genWPObj(Vector3 pos)
    {
        CONEntity wp = GameSceneClass._gMGPool.createObj(ePrefabs.WonderPoint, pos);
        if (wp != null)
        {
            MGGameStatistics.instance._nowWpCount++;
        }
    }

    // Enhance stones a return gives at the wave reached: ReturnBasic plus ReturnIncrese per ReturnDivide waves.
    public static int GetReturnStoneNum()
    {
        GDERewardData reward = DBLoader.rewardDts[0];
        int wave = UserData._myWaveData.idx;
        int divide = reward.ReturnDivide > 0 ? reward.ReturnDivide : 1;
        return (int)(reward.ReturnBasic + (wave / divide) * reward.ReturnIncrese);
    }
}
