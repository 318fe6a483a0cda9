using System.Collections.Generic;

// Values of the battle in play: WP (mana) per team and the gate and boss HP bars.
public static class GamePlayData
{
    public static Dictionary<eTeam, float> _wpDic = new Dictionary<eTeam, float> { { eTeam.Team1, 0f }, { eTeam.Team2, 0f } };
    public static float _castleMaxHp;
    public static float _castleCurHp;
    public static float _bossMaxHp;
    public static float _bossCurHp;

    public static void init()
    {
        _wpDic[eTeam.Team1] = 0f;
        _wpDic[eTeam.Team2] = 0f;
    }
}
