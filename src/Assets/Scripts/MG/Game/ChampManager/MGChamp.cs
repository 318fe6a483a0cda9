/*
 * Keeps the enemy champions of a champion-mode fight, indexed both as a per-team list and as a map
 * keyed by kind and team. addChampDicList registers a champion once and loads its skill data.
 * champDead removes it from both collections, and the query methods look it up by kind and team,
 * returning 0 or false when it is gone. While champion mode is on, Update refills Team2's WP each
 * frame, and pushedChamp spends that WP before starting the skill.
 */
using System.Collections.Generic;
using UnityEngine;

    public class MGChamp
    {
        private Dictionary<eTeam, List<CONChamp>> _conChampList;                  // 적 챔피언 리스트만 필요함..
        private Dictionary<KeyValuePair<ePrefabs, eTeam>, CONChamp> _conChampDic; // 적 챔피언 딕셔너리

        public MGChamp()
        {
            _conChampDic = new Dictionary<KeyValuePair<ePrefabs, eTeam>, CONChamp>();
            _conChampList = new Dictionary<eTeam, List<CONChamp>>();
            // Only Team2 gets a list, so methods that index _conChampList by team expect
            // eTeam.Team2.
            _conChampList.Add(eTeam.Team2, new List<CONChamp>());
        }

        public void healAllChamp(eTeam inTeam,float percent)
        {
            for (int i = 0; i < _conChampList[inTeam].Count; i++)
                _conChampList[inTeam][i].heal(percent);
        }


        /// <summary>
        /// Clears each enemy champion's target, then moves it to 3.5 units to the right of the
        /// second enemy base on x, keeping its own y and z.
        /// </summary>
        public void setChampToBase()
        {
            for (int i = 0; i < _conChampList[eTeam.Team2].Count; i++)
            {
                _conChampList[eTeam.Team2][i].clearTarget();
                _conChampList[eTeam.Team2][i].setPosition(
                    new Vector3(GameSceneClass._gMGGame._gStageManager._baseEn[1]._myTransform.position.x + 3.5f
                    ,_conChampList[eTeam.Team2][i]._myTransform.position.y
                    ,_conChampList[eTeam.Team2][i]._myTransform.position.z));
            }
        }

        /// <summary>
        /// Returns true only while the champion is running a skill whose hit type is Catch.
        /// </summary>
        private bool bSkip(CONChamp inChamp)
        {
            bool bskip = false;

            if(inChamp.getDoingSkillType() == eHitType.Catch)
            {
                bskip = true;
            }

            return bskip;
        }

        public void Update()
        {
            if (Global._bDuringChampMode)
                generateWP();
        }

        public void addChampDicList(ePrefabs inChamp,CONChamp champEn)
        {
            // Registration is keyed on kind plus Team2, so a second champion of the same kind is
            // ignored and its skill data is not loaded.
            if (!_conChampDic.ContainsKey(new KeyValuePair<ePrefabs, eTeam>(inChamp, eTeam.Team2)))
            {
                _conChampDic.Add(new KeyValuePair<ePrefabs, eTeam>(inChamp, eTeam.Team2), champEn);
                _conChampList[eTeam.Team2].Add(champEn);
                champEn._myChampSkill.SetSkillData();
            }
        }

        private void useSkill(CONChamp inCONChamp)
        {
            inCONChamp.doSkill();
        }

        public void pushedChamp(ePrefabs inChamp, eTeam inTeam)
        {
            CONChamp inCONChamp = getChamp(inChamp, inTeam);

            if (null != inCONChamp)
            {
                // WP is taken from the champion's own team before the skill starts.
                GamePlayData._wpDic[inCONChamp._myTeam] -= inCONChamp.getSkillWp();
                useSkill(inCONChamp);
            }
        }


        public CONChamp getChamp(ePrefabs inChamp, eTeam inTeam)
        {
            CONChamp conChamp = null;

            _conChampDic.TryGetValue(new KeyValuePair<ePrefabs, eTeam>(inChamp, inTeam), out conChamp);
            return conChamp;
        }

        /// <summary>
        /// Alive means still registered: champDead removes the entry, so a missing key reads as not
        /// alive.
        /// </summary>
        public bool isChampAlive(ePrefabs inChamp, eTeam inTeam)
        {
            bool bAlive = false;

            CONChamp conChamp;

            bAlive = _conChampDic.TryGetValue(new KeyValuePair<ePrefabs, eTeam>(inChamp, inTeam), out conChamp);

            return bAlive;
        }

        public void champDead(CONChamp inCONchamp, eTeam inTeam)
        {
            if (inTeam == eTeam.Team1 || inTeam == eTeam.Team2)
            {
                _conChampDic.Remove(new KeyValuePair<ePrefabs, eTeam>(inCONchamp._myKind, inTeam));
                _conChampList[inTeam].Remove(inCONchamp);
            }
        }

        private void generateWP()
        {
            // Adds Environments._WP_RATE_TIME WP per second, then clamps the total to
            // 0..Environments._maxWP; for example, a rate of 2 at 60 fps adds about 0.033 per
            // frame.
            GamePlayData._wpDic[eTeam.Team2] += Time.deltaTime * Environments._WP_RATE_TIME;
            GamePlayData._wpDic[eTeam.Team2] = Mathf.Clamp(GamePlayData._wpDic[eTeam.Team2], 0, Environments._maxWP);
        }

        public List<CONChamp> getChampList(eTeam inTeam)
        {
            return _conChampList[inTeam];
        }
        public int getChampCount(eTeam inTeam)
        {
            return _conChampList[inTeam].Count;
        }

        public float getChampSKillCoolTime(ePrefabs inChamp, eTeam inTeam)
        {
            float fCoolDown = 0;

            CONChamp pChamp = getChamp(inChamp, inTeam);

            if (pChamp != null)
                fCoolDown = pChamp._myChampSkill._curSkillCoolDown;


            return fCoolDown;
        }

        public float getChampSkillCoolRate(ePrefabs inChamp, eTeam inTeam)
        {
            float coolRate = 0;
            CONChamp inCONChamp = getChamp(inChamp, inTeam);

            if (inCONChamp != null)
                coolRate = inCONChamp._myChampSkill._curSkillCoolDown / inCONChamp.getSkillCoolTime();

            return coolRate;
        }

        public float getChampHpRate(ePrefabs inChamp, eTeam inTeam)
        {
            float fHprate = 0;

            CONChamp inCONChamp = getChamp(inChamp, inTeam);

            if (inCONChamp != null)
                fHprate = inCONChamp.getHpRate();

            return fHprate;
        }

        public bool getChampSkillAble(ePrefabs inChamp, eTeam inTeam)
        {
            bool bUse = false;

            CONChamp inCONChamp = getChamp(inChamp, inTeam);

            if (inCONChamp != null)
            {
                bUse = inCONChamp.ableToUseSkill();
            }

            return bUse;
        }

        public bool isSkillReadyChamp(eTeam inTeam)
        {
            bool bRet = false;

            // Scans the Team2 list and stops at the first champion in SkillReady status.
            for (int i = 0; i < _conChampList[eTeam.Team2].Count; i++)
            {
                CONChamp pChamp = _conChampList[eTeam.Team2][i];

                if (pChamp.getStatus() == eCharacterStatus.SkillReady)
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }
    }
