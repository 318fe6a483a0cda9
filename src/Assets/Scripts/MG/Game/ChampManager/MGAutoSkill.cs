/*
 * Drives automatic skill use for the Team1 heroes while the stored auto-skill setting is 1. Each
 * run of the AutoSkill coroutine picks one hero with the fewest skills fired by this component,
 * breaking ties at random. It then waits frame by frame until that hero can cast and Team1 has
 * enough WP, and fires the skill through the hero manager. When the run ends it calls act, which
 * starts a fresh run or leaves the coroutine stopped. Per-kind use counts last for the component's
 * lifetime, so skills spread evenly over the roster.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MGAutoSkill : MonoBehaviour
{
    private List<CONHero> _heroList;
    private List<CONHero> _selectedHeroList;
    private CONHero _selectedHero = null;
    private Coroutine _autoSkillCoroutine = null;

    /// <summary>
    /// Counts the skills fired here for each hero kind; a kind missing from the map counts as zero
    /// uses.
    /// </summary>
    private Dictionary<ePrefabs, int> _heroSkillCnt; 

    void Awake()
    {
        GameSceneClass._gMGAutoSkill = this;
        _heroList = null;
        _selectedHeroList = new List<CONHero>();
        _heroSkillCnt = new Dictionary<ePrefabs, int>();

        stopAutoSkill();
    }

    private void act()
    {
        if(UserData._autoSkillOnOff == 1)
        {
            // Each run calls act again when it ends, which makes the loop; any setting other than
            // 1 ends it after the current run.
            _autoSkillCoroutine = StartCoroutine(AutoSkill());
        }
        else
        {
            stopAutoSkill();
        }
    }

    public void playAutoSkill()
    {
        act();
    }

    public void stopAutoSkill()
    {
        if (null != _autoSkillCoroutine)
        {
            StopCoroutine(_autoSkillCoroutine);
            _autoSkillCoroutine = null;
        }
    }

    private IEnumerator AutoSkill()
    {
        // Cleared here rather than in selectSkillHero, so candidates from an earlier run never
        // carry over.
        _selectedHeroList.Clear();

        bool bskillDone = false;

        if (GameSceneClass._gMGGame._gHeroManager.getHeroCount(eTeam.Team1) > 0)
        {
            selectSkillHero();
        }


        // The loop ends once the skill fires or the chosen hero dies; only the DelayAfter and Move
        // states count as free to cast.
        while (null != _selectedHero && false == bskillDone)
        {
            if (_selectedHero.getStatus() == eCharacterStatus.DelayAfter || _selectedHero.getStatus() == eCharacterStatus.Move)
            {
                if (GamePlayData._wpDic[eTeam.Team1] >= _selectedHero.getSkillWp() && _selectedHero.ableToUseSkill())
                {
                    GameSceneClass._gMGGame._gHeroManager.pushedHero(_selectedHero._myKind, eTeam.Team1);

                    int cnt;
                    if (!_heroSkillCnt.TryGetValue(_selectedHero._myKind, out cnt))
                        _heroSkillCnt.Add(_selectedHero._myKind, 1);
                    else
                        _heroSkillCnt[_selectedHero._myKind]++;
                    bskillDone = true;
                }
            }
            
            if(_selectedHero.getStatus() == eCharacterStatus.Death)
            {
                bskillDone = true;
            }


            yield return null;
        }
        yield return null;
        act();
    }

    private void selectSkillHero()
    {
        _selectedHero = null;
        _heroList = GameSceneClass._gMGGame._gHeroManager.getHeroList(eTeam.Team1);

        int nMaxSkillCnt;

        // -1 marks "not yet set", because real counts are never negative.
        int nMinSkillCnt = -1;
        int nSkillCnt;

        // 가장적게 사용한 스킬 횟수
        for (int i=0; i< _heroList.Count; i++)
        {
            if (!_heroSkillCnt.TryGetValue(_heroList[i]._myKind, out nSkillCnt))
                nSkillCnt = 0;

            if(-1 == nMinSkillCnt)
                nMinSkillCnt = nSkillCnt;
            else
            {
                if (nSkillCnt < nMinSkillCnt)
                    nMinSkillCnt = nSkillCnt;
            }
        }

        // 가장 적게 사용한 횟수가 같으면 리스트에 추가
        for (int i = 0; i < _heroList.Count; i++)
        {
            if (!_heroSkillCnt.TryGetValue(_heroList[i]._myKind, out nSkillCnt))
                nSkillCnt = 0;

            if(nMinSkillCnt == nSkillCnt)
            {
                _selectedHeroList.Add(_heroList[i]);
            }
        }

        if(_selectedHeroList.Count>0)
        {
            int idx = UnityEngine.Random.Range(0, _selectedHeroList.Count);
            _selectedHero = _selectedHeroList[idx];
        }

    }

}
