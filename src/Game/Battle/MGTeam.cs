using System.Collections.Generic;
using UnityEngine;

// The entities of both teams: creates them through the pool, finds targets among them,
// keeps the enemies at the gate (base attackers) and finishes off a defeated team.
public class MGTeam
{
    // the ground line the characters stand and walk on
    const float GEN_POS_Y = 3.9f;

    Dictionary<eTeam, List<CONEntity>> _teamDic;
    List<CONCharacter> _baseAttackerList;
    List<CONEntity> _tempList;

    public MGTeam()
    {
        _teamDic = new Dictionary<eTeam, List<CONEntity>>();
        _teamDic.Add(eTeam.Team1, new List<CONEntity>());
        _teamDic.Add(eTeam.Team2, new List<CONEntity>());
        _baseAttackerList = new List<CONCharacter>();
        _tempList = new List<CONEntity>();
    }

    // A character at its team's spawn side; the caller places it where it belongs.
    public CONEntity createTeamCharacter(ePrefabs inKind, eTeam inTeam)
    {
        float genX = inTeam == eTeam.Team1 ? Environments._genPos1 : Environments._genPos2;
        CONEntity en = GameSceneClass._gMGPool.createObj(inKind, new Vector3(genX, GEN_POS_Y, 0f));
        en.setTeam(inTeam);

        foreach (List<CONEntity> list in _teamDic.Values)
        {
            list.Remove(en);
        }
        _teamDic[inTeam].Add(en);
        return en;
    }

    // Something alive that can be hit, within inRange on x; melee attackers only reach ground units.
    bool isTarget(CONEntity inEn, float inRange, Vector3 inPos, string inAttackType)
    {
        if (!inEn._myGameObject.activeInHierarchy || inEn._beHitCol == null || !inEn._beHitColliderObj.activeInHierarchy)
        {
            return false;
        }

        CONCharacter ch = inEn as CONCharacter;
        if (ch != null)
        {
            if (ch.getStatus() == eCharacterStatus.Death || ch.getStatus() == eCharacterStatus.DeathAway)
            {
                return false;
            }
            if ("Melee".Equals(inAttackType) && !"Ground".Equals(ch._unitType))
            {
                return false;
            }
        }
        return Mathf.Abs(inEn.getCenter().x - inPos.x) <= inRange;
    }

    // The nearest target of inTeam; while enemies are at the gate, those come first.
    public CONEntity findSingleTargetNear(eTeam inTeam, float inRange, Vector3 inPos, string inAttackType)
    {
        CONEntity ret = null;
        if (inTeam == eTeam.Team2 && isBaseAttackers())
        {
            ret = findNear(_baseAttackerList, inRange, inPos, inAttackType);
        }
        if (ret == null)
        {
            ret = findNear(_teamDic[inTeam], inRange, inPos, inAttackType);
        }
        return ret;
    }

    CONEntity findNear<T>(List<T> inList, float inRange, Vector3 inPos, string inAttackType) where T : CONEntity
    {
        CONEntity ret = null;
        float minDist = float.MaxValue;
        for (int i = 0; i < inList.Count; i++)
        {
            float dist = Mathf.Abs(inList[i].getCenter().x - inPos.x);
            if (dist < minDist && isTarget(inList[i], inRange, inPos, inAttackType))
            {
                ret = inList[i];
                minDist = dist;
            }
        }
        return ret;
    }

    // Up to inMaxCount different targets of inTeam in range, picked at random.
    public void findMultiRndTarget(eTeam inTeam, float inRange, Vector3 inPos, int inMaxCount, List<CONEntity> outList)
    {
        outList.Clear();
        _tempList.Clear();

        List<CONEntity> list = _teamDic[inTeam];
        for (int i = 0; i < list.Count; i++)
        {
            if (isTarget(list[i], inRange, inPos, null))
            {
                _tempList.Add(list[i]);
            }
        }

        while (outList.Count < inMaxCount && _tempList.Count > 0)
        {
            int idx = Random.Range(0, _tempList.Count);
            outList.Add(_tempList[idx]);
            _tempList.RemoveAt(idx);
        }
    }

    public void addBaseAttacker(CONCharacter inChar)
    {
        if (!_baseAttackerList.Contains(inChar))
        {
            _baseAttackerList.Add(inChar);
        }
    }

    public bool isBaseAttackers()
    {
        _baseAttackerList.RemoveAll(ch => !isTarget(ch, float.MaxValue, ch.getCenter(), null));
        return _baseAttackerList.Count > 0;
    }

    public void removeBaseAttackers()
    {
        _baseAttackerList.Clear();
    }

    // The wave is over for inTeam: everything of it that still stands falls (the gate itself excepted).
    public void killDefeatedTeam(eTeam inTeam)
    {
        List<CONEntity> list = _teamDic[inTeam];
        for (int i = 0; i < list.Count; i++)
        {
            CONCharacter ch = list[i] as CONCharacter;
            if (ch != null && !(ch is CONBoss) && isTarget(ch, float.MaxValue, ch.getCenter(), null))
            {
                ch.getDamage(new sAttackPower(float.MaxValue, 0f));
            }
        }
    }

    public void removeMinions(eTeam inTeam)
    {
        List<CONEntity> list = _teamDic[inTeam];
        for (int i = list.Count - 1; i >= 0; i--)
        {
            ePrefabs kind = list[i]._myKind;
            if (kind == ePrefabs.MinionHumanBow || kind == ePrefabs.MinionHumanSword
                || kind == ePrefabs.MinionHumanBomb || kind == ePrefabs.MinionCatapult)
            {
                list[i].setActive(false);
                list.RemoveAt(i);
            }
        }
    }

    // Equipment, talents and skins all feed the item stats, so each change rebuilds them for the whole team.
    public void InitMyTeamItemData()
    {
        refreshTeamItemStat();
    }

    public void InitMySkinData()
    {
        refreshTeamItemStat();
    }

    public void InitMyTeamTalentsData()
    {
        refreshTeamItemStat();
    }

    void refreshTeamItemStat()
    {
        List<CONEntity> list = _teamDic[eTeam.Team1];
        for (int i = 0; i < list.Count; i++)
        {
            CONCharacter ch = list[i] as CONCharacter;
            if (ch == null)
            {
                continue;
            }
            ch._myCharDt.initItemData(ch._myKind);
            if (ch is CONHero)
            {
                ((CONHero)ch).SetSkillData();
            }
        }
    }
}
