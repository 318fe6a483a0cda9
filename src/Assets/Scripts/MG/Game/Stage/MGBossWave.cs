/*
 * Spawns a champion-mode wave for Team2. On the first update in champion mode it creates the boss
 * from UserData._selectChampData and registers it with the champion manager. After that it
 * releases groups of normal monsters on a timer, cycling through the configured monster names.
 * setDefaultChampWaveData must run first to load the group count, the group term and the flags.
 */
using UnityEngine;


public class MGBossWave
{
    private bool _bossSpwanDone;
    private bool _groupDone;
    private bool _waveDone;

    private int monGroupMaxCount;
    private int monGroupCurIdx;
    private int monSpwanNum;

    private float _groupDelayTimer;

    private CONChamp _champEn;

    public MGBossWave()
    {
    }

    public void setDefaultChampWaveData()
    {
        monGroupMaxCount = UserData._selectChampData.MonNames.Count;
        monGroupCurIdx = 0;
        _groupDelayTimer = UserData._selectChampData.GroupTerm;
        _bossSpwanDone = false;
        _groupDone = false;
        _waveDone = false;
    }

    public void Update()
    {
        processWaveData();
    }

    void processWaveData()
    {
        if (false == Global._bDuringChampMode || _waveDone)
        {
            // Outside champion mode, or once the wave is done, the timer is held at one second and
            // nothing spawns.
            _groupDelayTimer = 1f;
            return;
        }


        if (_bossSpwanDone == false)
        {
            generateMonster(1, UserData._selectChampData.ChampName, UserData._selectChampData.MonLv, UserData._selectChampData.EnhanceLv, eMonType.Champ);

            if (null != _champEn)
            {
                Debug.LogWarning("챔피언 이름 : " + UserData._selectChampData.ChampName);
                GameSceneClass._gMGGame._gChampManager.addChampDicList((ePrefabs)System.Enum.Parse(typeof(ePrefabs), UserData._selectChampData.ChampName), _champEn);
            }
           
            _bossSpwanDone = true;
        }

        _groupDelayTimer -= Time.deltaTime;

        if (_groupDelayTimer <= 0)
        {
            _groupDelayTimer = UserData._selectChampData.GroupTerm;

            // While the champion's summon flag is on, groups arrive every 0.4 seconds instead of
            // at the configured term.
            if (_champEn._myChampSkill._bSummonOn)
            {
                _groupDelayTimer = 0.4f;
            }

            // Random.Range with ints excludes the upper bound, so a configured count of 3 spawns 2
            // or 3 monsters.
            monSpwanNum = UnityEngine.Random.Range(UserData._selectChampData.MonNums[monGroupCurIdx] - 1, UserData._selectChampData.MonNums[monGroupCurIdx] + 1);
            generateMonster(monSpwanNum, UserData._selectChampData.MonNames[monGroupCurIdx]
                , UserData._selectChampData.MonLv, UserData._selectChampData.EnhanceLv, eMonType.Normal);
            monGroupCurIdx++;

            // Wraps back to the first group, so the groups repeat for as long as the wave runs.
            if (monGroupCurIdx >= monGroupMaxCount)
                monGroupCurIdx = 0;
        }
    }



    private void generateMonster(int monNum, string monName, int lv, int enhaceLv, eMonType eType = eMonType.Normal)
    {
        CONEntity conEn = null;

        ePrefabs convEprefab;
        for (int i = 0; i < monNum; i++)
        {
            // The name must match an ePrefabs member exactly, or Enum.Parse throws.
            convEprefab = (ePrefabs)System.Enum.Parse(typeof(ePrefabs), monName);
            conEn = GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(convEprefab, eTeam.Team2);

            (conEn as CONCharacter).initChar(lv, enhaceLv);
            (conEn as CONCharacter).initMonTypeDt(eType);

            // The champion is kept for the summon check in processWaveData and placed at x
            // Environments._genPos2, y 3.5.
            if (eType.Equals(eMonType.Champ))
            {
                _champEn = (conEn as CONChamp);
                _champEn.setPosition(new Vector3(Environments._genPos2, 3.5f, _champEn._myTransform.position.z));
            }
        }
    }
}
