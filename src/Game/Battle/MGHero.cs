/*
 * Keeps three records for the heroes: one current hero per kind and team, the heroes in the wave
 * per team, and the pending summon cool downs. createHeroInLobby and summonHero build heroes
 * through the team manager and register them with addHeroDicList. sendPushed moves a lobby hero
 * into the wave, and pushedHero spends WP either on a summon or on a skill. heroDead starts a cool
 * down, which Update counts down every frame; when it ends, the dead hero's dictionary entry is
 * dropped. The find methods filter the wave list by living heroes and horizontal distance.
 */
using System.Collections.Generic;
using UnityEngine;

// The heroes: made at the gate in the lobby, sent into the wave, told to cast their skills and summoned again
// after a death once their summon cool time (HeroCoolDown) has run out. Team1's WP refills during a fight.
public class MGHero
{
    /// <summary>
    /// One entry per kind and team; a later registration overwrites the earlier hero.
    /// </summary>
    Dictionary<KeyValuePair<ePrefabs, eTeam>, CONHero> _conHeroDic;
    Dictionary<eTeam, List<CONHero>> _conHeroList;      // the heroes in the wave
    /// <summary>
    /// At most one entry per kind and team, because heroDead removes any older one first.
    /// </summary>
    List<HeroCoolDown> _coolDownList;

    public MGHero()
    {
        _conHeroDic = new Dictionary<KeyValuePair<ePrefabs, eTeam>, CONHero>();
        _conHeroList = new Dictionary<eTeam, List<CONHero>>();
        _conHeroList.Add(eTeam.Team1, new List<CONHero>());
        _conHeroList.Add(eTeam.Team2, new List<CONHero>());
        _coolDownList = new List<HeroCoolDown>();
    }

    public void Update()
    {
        // Walks backwards so that RemoveAt does not skip the next element.
        for (int i = _coolDownList.Count - 1; i >= 0; i--)
        {
            _coolDownList[i]._coolTime -= Time.deltaTime;
            if (_coolDownList[i]._coolTime <= 0f)
            {
                // The fallen hero leaves the deck's table: its button turns summon-ready.
                KeyValuePair<ePrefabs, eTeam> key = new KeyValuePair<ePrefabs, eTeam>(_coolDownList[i]._heroKind, _coolDownList[i]._team);
                CONHero fallen;
                // Only removes the entry while that hero is still dead; a hero registered in its
                // place stays.
                if (_conHeroDic.TryGetValue(key, out fallen) && fallen.getStatus() == eCharacterStatus.Death)
                {
                    _conHeroDic.Remove(key);
                }
                _coolDownList.RemoveAt(i);
            }
        }

        // WP regenerates only during a stage or champion mode, and only for Team1.
        if (Global._bDuringStage || Global._bDuringChampMode)
        {
            generateWP();
        }
    }

    void generateWP()
    {
        // The gain per second is _WP_RATE_TIME times (1 + mana speed); for example, an item bonus
        // of 0.5 makes it 1.5 times the base rate.
        float wp = GamePlayData._wpDic[eTeam.Team1] + Time.deltaTime * Environments._WP_RATE_TIME * (1f + UserItemData._itemBaseData._itemManaSpeed);
        // Kept between 0 and _maxWP, so spending can never drive it negative here.
        GamePlayData._wpDic[eTeam.Team1] = Mathf.Clamp(wp, 0f, Environments._maxWP);
    }

    // A deck hero standing in its slot in front of the gate.
    public CONEntity createHeroInLobby(ePrefabs inKind, int inSlot)
    {
        CONHero hero = (CONHero)GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(inKind, eTeam.Team1);
        Vector3 pos = hero._myTransform.position;
        // Slots are 0.8 apart; slot 2 stands at _genPos1 + 12.1, keeping the hero's own y and z.
        hero.setPosition(new Vector3(Environments._genPos1 + 10.5f + inSlot * 0.8f, pos.y, pos.z));
        hero.initChar(UserData._myHeroData[inKind]._myLv, UserData._myHeroData[inKind]._enhanceLv);
        addHeroDicList(inKind, hero);
        // The stored deck number is 1-based (slot 0 becomes 1).
        UserData._myHeroData[inKind]._myDeckNum = inSlot + 1;
        return hero;
    }

    public void addHeroDicList(ePrefabs inKind, CONHero inHero)
    {
        // Skill cost, cool time and damage are recomputed on every registration.
        _conHeroDic[new KeyValuePair<ePrefabs, eTeam>(inKind, inHero._myTeam)] = inHero;
        inHero.SetSkillData();
    }

    // The deck hero goes into the wave.
    public void sendPushed(ePrefabs inKind)
    {
        CONHero hero = getHero(inKind, eTeam.Team1);
        // The Contains check stops a hero from being listed twice if it is sent again.
        if (!_conHeroList[eTeam.Team1].Contains(hero))
        {
            _conHeroList[eTeam.Team1].Add(hero);
        }
        hero.SetSkillData();
    }

    // The hero's battle button: a fallen hero is summoned again, a fighting one casts its skill; both cost WP.
    public void pushedHero(ePrefabs inKind, eTeam inTeam)
    {
        // When Update has dropped the dictionary entry, the dead hero's wave-list record still
        // lets the button find it for a summon.
        CONHero hero = getHero(inKind, inTeam) ?? _conHeroList[inTeam].Find(h => h._myKind == inKind);
        if (hero == null)
        {
            return;
        }

        if (!hero._myGameObject.activeSelf)
        {
            // Nothing is spent unless the cool down is over and there is enough WP.
            if (getHeroSummonCoolTime(inKind, inTeam) > 0f || GamePlayData._wpDic[inTeam] < hero.getSummonWpCost())
            {
                return;
            }
            GamePlayData._wpDic[inTeam] -= hero.getSummonWpCost();
            summonHero(inKind, inTeam);
        }
        else
        {
            if (!hero.ableToUseSkill())
            {
                return;
            }
            // WP is paid when the cast begins, while the skill cool time only starts later, in
            // CONSkill.skillDone.
            GamePlayData._wpDic[inTeam] -= hero.getSkillWp();
            hero.doSkill();
        }

        UIHeroBtnBattle btn = getHeroBtn(inKind, inTeam);
        if (btn != null)
        {
            btn.pushedHeroBtn();
        }
    }

    void summonHero(ePrefabs inKind, eTeam inTeam)
    {
        CONHero hero = (CONHero)GameSceneClass._gMGGame._gTeamManager.createTeamCharacter(inKind, inTeam);
        hero.initChar(UserData._myHeroData[inKind]._myLv, UserData._myHeroData[inKind]._enhanceLv);
        hero.setPosition(getGatePos(hero));

        // RemoveAll and then Add leave exactly one list entry per kind, replacing the old
        // instance.
        _conHeroList[inTeam].RemoveAll(h => h._myKind == inKind);
        _conHeroList[inTeam].Add(hero);
        addHeroDicList(inKind, hero);

        // Idle starts the new hero's state loop right away, without waiting for the wave start.
        hero.setStatus(eCharacterStatus.Idle);
    }

    Vector3 getGatePos(CONHero inHero)
    {
        Vector3 pos = inHero._myTransform.position;
        // Places the hero 3.5 units right of the first base's x for either team; y and z stay the
        // hero's own.
        return new Vector3(GameSceneClass._gMGGame._gStageManager._baseEn[0]._myTransform.position.x + 3.5f, pos.y, pos.z);
    }

    // Told by the hero's CONSkill once the skill has fired.
    public void skillDone(ePrefabs inKind, eTeam inTeam)
    {
        UIHeroBtnBattle btn = getHeroBtn(inKind, inTeam);
        if (btn != null)
        {
            btn.skillDone();
        }
    }

    UIHeroBtnBattle getHeroBtn(ePrefabs inKind, eTeam inTeam)
    {
        // Only Team1 has battle buttons; returns null when the game UI or its button array is
        // absent.
        if (inTeam != eTeam.Team1 || GameSceneClass._gGameUiRoot == null || GameSceneClass._gGameUiRoot._myHeroButtons == null)
        {
            return null;
        }
        foreach (UIHeroSlotButton slot in GameSceneClass._gGameUiRoot._myHeroButtons)
        {
            if (slot != null && slot._myKind == inKind)
            {
                return slot._myButtonBattle;
            }
        }
        return null;
    }

    public CONHero getHero(ePrefabs inKind, eTeam inTeam)
    {
        CONHero hero;
        _conHeroDic.TryGetValue(new KeyValuePair<ePrefabs, eTeam>(inKind, inTeam), out hero);
        return hero;
    }

    public List<CONHero> getHeroList(eTeam inTeam)
    {
        return _conHeroList[inTeam];
    }

    public int getHeroCount(eTeam inTeam)
    {
        return _conHeroList[inTeam].Count;
    }

    public void heroDead(CONHero inHero, eTeam inTeam)
    {
        HeroCoolDown coolDown = new HeroCoolDown();
        coolDown._team = inTeam;
        coolDown._heroKind = inHero._myKind;
        coolDown._coolTime = inHero.getSummonCool();
        // Replaces any earlier cool down for the same kind and team.
        _coolDownList.RemoveAll(cd => cd._team == inTeam && cd._heroKind == inHero._myKind);
        _coolDownList.Add(coolDown);
    }

    public float getHeroSummonCoolTime(ePrefabs inKind, eTeam inTeam)
    {
        HeroCoolDown coolDown = _coolDownList.Find(cd => cd._team == inTeam && cd._heroKind == inKind);
        // No entry reads as 0, which pushedHero treats as ready to summon.
        return coolDown != null ? coolDown._coolTime : 0f;
    }

    public float getHeroHpRate(ePrefabs inKind, eTeam inTeam)
    {
        CONHero hero = getHero(inKind, inTeam);
        return hero != null ? hero.getHpRate() : 0f;
    }

    // Share of the skill cool time still to run (1 just cast, 0 ready).
    public float getHeroSkillCoolRate(ePrefabs inKind, eTeam inTeam)
    {
        CONHero hero = getHero(inKind, inTeam);
        if (hero == null || hero.getSkillCoolTime() <= 0f)
        {
            return 0f;
        }
        // For example, a cool time of 10 with 4 left gives 0.4; a remaining time that has gone
        // below zero clamps to 0.
        return Mathf.Clamp01(hero.getCurSkillCoolDown() / hero.getSkillCoolTime());
    }

    // Back to the gate when the next wave of an auto battle begins.
    public void setHerosToBase(eTeam inTeam)
    {
        List<CONHero> list = _conHeroList[inTeam];
        for (int i = 0; i < list.Count; i++)
        {
            // The target is cleared first so the hero does not resume chasing from its old spot.
            list[i].clearTarget();
            list[i].setPosition(getGatePos(list[i]));
        }
    }

    bool isAliveInRange(CONHero inHero, float inRange, Vector3 inPos)
    {
        eCharacterStatus eStatus = inHero.getStatus();
        // Range is checked on x only; height is ignored.
        return inHero._myGameObject.activeInHierarchy && eStatus != eCharacterStatus.Death && eStatus != eCharacterStatus.DeathAway
            && Mathf.Abs(inHero.getCenter().x - inPos.x) <= inRange;
    }

    public CONHero findOneHero(eTeam inTeam, float inRange, Vector3 inPos)
    {
        CONHero ret = null;
        List<CONHero> list = _conHeroList[inTeam];
        for (int i = 0; i < list.Count; i++)
        {
            // The strict comparison keeps the earlier hero in the list when two are equally near.
            if (isAliveInRange(list[i], inRange, inPos)
                && (ret == null || Mathf.Abs(list[i].getCenter().x - inPos.x) < Mathf.Abs(ret.getCenter().x - inPos.x)))
            {
                ret = list[i];
            }
        }
        return ret;
    }

    public CONHero findSingleTargetNearHeroLowHP(eTeam inTeam, float inRange, Vector3 inPos)
    {
        CONHero ret = null;
        List<CONHero> list = _conHeroList[inTeam];
        for (int i = 0; i < list.Count; i++)
        {
            // Picks the lowest HP share; on ties the earlier hero in the list wins.
            if (isAliveInRange(list[i], inRange, inPos) && (ret == null || list[i].getHpRate() < ret.getHpRate()))
            {
                ret = list[i];
            }
        }
        return ret;
    }

    public void findAllHeroInRange(eTeam inTeam, float inRange, Vector3 inPos, List<CONHero> outList)
    {
        // The caller's list is cleared and refilled, so one list can be reused for every call.
        outList.Clear();
        List<CONHero> list = _conHeroList[inTeam];
        for (int i = 0; i < list.Count; i++)
        {
            if (isAliveInRange(list[i], inRange, inPos))
            {
                outList.Add(list[i]);
            }
        }
    }
}
