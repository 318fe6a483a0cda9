/*
 * Runs the Team2 champion opponent as an endless chain of coroutines. act takes the next action
 * from a queue and starts the coroutine whose method name matches that action's name; the queue is
 * refilled with ten random actions whenever it is empty. Skill picks the champion with the fewest
 * skill uses so far, waits until it can cast, and records the use. Wait idles while Team2 WP
 * crosses up to three whole numbers, then resets the use counts. Each coroutine calls act last,
 * which keeps the chain going.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MGChampAi : MonoBehaviour
{
    Queue<eChampAiAction> _myActQueue;
    /// <summary>
    /// Skills cast per champion kind since the last finished Wait; a kind missing from the map
    /// counts as zero.
    /// </summary>
    Dictionary<ePrefabs, int> _champSkillCnt;
    /// <summary>
    /// Scratch list for selectSkillChamp, which only appends to it, so Skill clears it before each
    /// selection.
    /// </summary>
    List<CONChamp> _selectedChampList;

    List<CONChamp> _champList;
    CONChamp _selectedChamp;

    void Awake()
    {
        GameSceneClass._gMGChampAi = this;

        _myActQueue = new Queue<eChampAiAction>();
        _selectedChampList = new List<CONChamp>();
        _champSkillCnt = new Dictionary<ePrefabs, int>();
        _champList = null;
    }

    public void StartAi()
    {
        _myActQueue.Clear();
        _selectedChampList.Clear();
        _champSkillCnt.Clear();
        _champList = null;

        act();
    }

    void act()
    {
        if (_myActQueue.Count <= 0)
        {
            for (int a = 0; a < 10; a++)
            {
                // Random.Range with int bounds excludes the upper bound, so only enum values 0 and
                // 1 are queued. StartCoroutine(string) then needs a coroutine method on this class
                // named exactly like each value.
                _myActQueue.Enqueue((eChampAiAction)UnityEngine.Random.Range(0, 2));
            }
        }
        var aAct = _myActQueue.Dequeue();
        StartCoroutine(aAct.ToString());
    }

    /// <summary>
    /// Uses two passes. The first finds the smallest skill count among Team2 champions, and the
    /// second collects every champion with that count; one of those is then picked at random.
    /// Example: counts A=2, B unseen and C unseen give a minimum of 0 and candidates B and C. With
    /// no champions, _selectedChamp stays null.
    /// </summary>
    void selectSkillChamp()
    {
        _selectedChamp = null;
        _champList = GameSceneClass._gMGGame._gChampManager.getChampList(eTeam.Team2);
        int chkCnt = -1;
        int cnt;
        for (int a = 0; a < _champList.Count; a++)
        {
            if (!_champSkillCnt.TryGetValue(_champList[a]._myKind, out cnt))
            {
                cnt = 0;
            }

            if (chkCnt == -1)
            {
                chkCnt = cnt;
            }
            else if (cnt < chkCnt)
            {
                chkCnt = cnt;
            }
        }

        for (int a = 0; a < _champList.Count; a++)
        {
            if (!_champSkillCnt.TryGetValue(_champList[a]._myKind, out cnt))
            {
                cnt = 0;
            }

            if (chkCnt == cnt)
            {
                _selectedChampList.Add(_champList[a]);
            }
        }

        if (_selectedChampList.Count > 0)
        {
            int rndNum = UnityEngine.Random.Range(0, _selectedChampList.Count);
            _selectedChamp = _selectedChampList[rndNum];
        }
    }

    IEnumerator Skill()
    {
        _selectedChampList.Clear();
        bool bSkillDone = false;

        if (GameSceneClass._gMGGame._gChampManager.getChampCount(eTeam.Team2) > 0)
        {
            selectSkillChamp();
        }

        // Polls once per frame until the chosen champion casts or dies. If no champion was
        // selected, the loop is skipped and the chain moves straight on.
        while (_selectedChamp != null && !bSkillDone)
        {
            if (_selectedChamp.getStatus() == eCharacterStatus.DelayAfter || _selectedChamp.getStatus() == eCharacterStatus.Move)
            {
                if (GamePlayData._wpDic[eTeam.Team2] >= _selectedChamp.getSkillWp() && _selectedChamp.ableToUseSkill())
                {
                    GameSceneClass._gMGGame._gChampManager.pushedChamp(_selectedChamp._myKind, eTeam.Team2);

                    int skillCount;
                    if (!_champSkillCnt.TryGetValue(_selectedChamp._myKind, out skillCount))
                    {
                        _champSkillCnt.Add(_selectedChamp._myKind, 1);
                    }
                    else
                    {
                        _champSkillCnt[_selectedChamp._myKind] = _champSkillCnt[_selectedChamp._myKind] + 1;
                    }

                    bSkillDone = true;
                }
            }
            if (_selectedChamp.getStatus() == eCharacterStatus.Death)
            {
                bSkillDone = true;
            }
            yield return null;
        }
        yield return null;
        act();
    }

    IEnumerator Wait()
    {
        float plusGauge = 0.0f;

        // Sets how many whole-number WP steps to wait for: 3 when WP is at least 3 below the
        // maximum, otherwise the remaining gap, and 0 when full. Example: max 10 and WP 8.5 give
        // 1.5, which needs two floor changes to reach zero or below.
        if (Environments._maxWP - GamePlayData._wpDic[eTeam.Team2] >= 3.0f)
        {
            plusGauge = 3.0f;
        }
        else if (Environments._maxWP - GamePlayData._wpDic[eTeam.Team2] != 0)
        {
            plusGauge = Environments._maxWP - GamePlayData._wpDic[eTeam.Team2];
        }

        int prevGauge = Mathf.FloorToInt(GamePlayData._wpDic[eTeam.Team2]);

        while (plusGauge > 0.0f)
        {
            // Any change of the floor value counts as one step, whether WP went up or down.
            if (prevGauge != Mathf.FloorToInt(GamePlayData._wpDic[eTeam.Team2]))
            {
                plusGauge--;
                prevGauge = Mathf.FloorToInt(GamePlayData._wpDic[eTeam.Team2]);
            }

            yield return null;
        }

        // Clearing the counts lets every champion compete equally again in the next Skill.
        _champSkillCnt.Clear();

        yield return null;
        act();
    }
}
