using System;
using UnityEngine;
using Spine;
using SpineEvent = Spine.Event;

/// <summary>
/// Champion with boss-style health. HP starts at and is capped by GamePlayData._bossMaxHp, and is
/// mirrored to _bossCurHp every frame.
/// </summary>
public class CONChamp : CONCharacter
{
    public CONChampSkill _myChampSkill;
    public float _mySkillDetectRange;
    public Vector3 _skillTargetPos;
    protected CONEntity _mySkillTarget;

    // AI 관련 - 한개의 스킬 AI 
    /// <summary>
    /// 챔피언 방어 스킬 전용 공격 카운트
    /// </summary>
    // 방어 스킬은 조건을 만족해도 선택적이며, 3번에 한 번만 시전한다.
    public int _powerAtkCnt;
    public int _summonAtkCnt;
    public int _invinAtkCnt;
    public int _cureAtkCnt;
    /// <summary>
    /// Invincible and cure counters only advance while their HP condition holds. Every third
    /// qualifying attack rolls the chance.
    /// </summary>
    readonly int LIMIT_DEFENSE_CNT = 3;     // 우선 공통으로 설정
    private bool _bSendDefeat = false;  // 챔피언 사망시 한번만 체크하기

    public override void OnEnable()
    {
        base.OnEnable();

        setStatus(eCharacterStatus.Idle);
        // Counters and the defeat flag reset on each enable, so a re-enabled champion starts
        // fresh.
        _powerAtkCnt = _summonAtkCnt = _invinAtkCnt = _cureAtkCnt = 0;
        _bSendDefeat = false;
        NextState();
    }

    protected override void firstUpdate()
    {
        base.firstUpdate();
        _myCurHP = GamePlayData._bossMaxHp;


        // For example, ChampAtk 100 with an item bonus of 0.2 gives 100 × 1.2 = 120.
        _hitData._attackPower = new sAttackPower(UserData._selectChampData.ChampAtk * (1 + _myCharDt._myItemStat._itemAttackDamage), 0);
    }

    public override void Update()
    {
        base.Update();
        GamePlayData._bossCurHp = _myCurHP;
    }

    protected override void afterAttack()
    {
        // 챔피언 공격 패턴 정리
        // 공격 스킬은 조건을 만족시키면 확정적이다. 쿨다운이 없다
        // 1. 일반공격시 스킬 사용 카운트가 사용 조건 만족시, 강화공격 스킬 발동

        base.afterAttack();

        // While a skill is pending, no counter advances.
        if (_myChampSkill._bSkillOn)
            return;

        Debug.LogWarning(string.Format("어택수 :{0}, 시트어택:{1}", _powerAtkCnt, UserData._selectChampData.ChampSkDt1[0]));
        // 무조건 발생
        _powerAtkCnt++;
        // ChampSkDt1[0] is the number of attacks per power attack; with 4, every fourth attack
        // arms it. Later checks in this method can overwrite the skill type, so the last one that
        // fires wins (order: power, summon, invincible, cure).
        if (_powerAtkCnt >= UserData._selectChampData.ChampSkDt1[0])
        {
            _powerAtkCnt = 0;
            _myChampSkill.setSkillType(eChampSkillType.PowerAttack);
            _myChampSkill._bSkillOn = true;
        }

        _summonAtkCnt++;
        if (_summonAtkCnt >= UserData._selectChampData.ChampSkDt3[0] && _myChampSkill._summonLimitCnt > 0)
        {
            _summonAtkCnt = 0;
            _myChampSkill._summonLimitCnt--;
            _myChampSkill.setSkillType(eChampSkillType.Summon);
            _myChampSkill._bSkillOn = true;
        }

        // 보스 같은 경우는, 특정 HP인 경우에만 스킬을 발동시킨다. 
        // 이 경우는 RandomRate(확율)으로 발동시킨다. 

        int fPer = (int)(_myCurHP / GamePlayData._bossMaxHp * 100);
        // fPer is truncated, e.g. 349 of 1000 HP gives 34.
        if (fPer <= UserData._selectChampData.ChampSkDt2[0] && _myChampSkill._invinLimitCnt > 0)
        {
            _invinAtkCnt++;
            if (_invinAtkCnt >= LIMIT_DEFENSE_CNT)
            {
                _invinAtkCnt = 0;
                // Range(0, 100) yields 0 to 99, so a threshold of 30 fires 31 times in 100. A
                // threshold of 0 still fires 1 in 100, and 99 or more always fires.
                if (UnityEngine.Random.Range(0, 100) <= UserData._selectChampData.ChampSkDt2[1])
                {
                    _myChampSkill._invinLimitCnt--;
                    _myChampSkill.setSkillType(eChampSkillType.Invincible);
                    _myChampSkill._bSkillOn = true;
                }
            }

        }

        if (fPer <= UserData._selectChampData.ChampSkDt4[0] && _myChampSkill._cureLimitCnt > 0)
        {
            _cureAtkCnt++;
            if (_cureAtkCnt >= LIMIT_DEFENSE_CNT)
            {
                _cureAtkCnt = 0;
                if (UnityEngine.Random.Range(0, 100) <= UserData._selectChampData.ChampSkDt4[1])
                {
                    _myChampSkill._cureLimitCnt--;
                    _myChampSkill.setSkillType(eChampSkillType.Cure);
                    _myChampSkill._bSkillOn = true;
                }
            }

        }




    }

    // Champ - beHit() - Goblin,Dragon 과는 조건이 다르다.
    // Invincible 조건에서 cCharacter 무적 조건에 의해서, onHit() 호출되지 않는다.
    // 따라서, 챔프 전용 beHit() 가 필요하다 
    // onHit() 조건만 따로 한다. 나머지 corroutine 시작 조건은 그대로 사용한다.

    public override bool beHit(CONEntity inOppoEn, BaseHitData inData)
    {
        bool bBoss = false;

        // 스스로 히트데이터 비교안한다.

        if (inData._hitType != eHitType.Catch)
        {
            eCharacterStatus eChamStatus = getStatus();
            // Relies on enum order. Non-Catch hits taken from SkillReady through Cure are ignored
            // entirely: no damage, no crowd control, no attackSuccess.
            if (eChamStatus >= eCharacterStatus.SkillReady &&
                eChamStatus <= eCharacterStatus.Cure)
            {
                return bBoss;
            }
        }

        // 보스 무적 스킬이 활성화라면
        if (_myChampSkill._bInvincibleOn)
        {
            // Zeroes the power on the caller's hit data object. Crowd control and attackSuccess
            // below still run.
            inData._attackPower = new sAttackPower(0, 0);
        }
        // -- 심장 코드 --- //
        bBoss = this.getDamage(inData._attackPower);
        if (bBoss)
        {
            setStatus(eCharacterStatus.Death);
            // The defeat message and team kill go out at most once per enable because of
            // _bSendDefeat.
            if (_myCurHP <= 0)
            {
                if (!_bSendDefeat)
                {
                    _bSendDefeat = true;
                    GameSceneClass._gMGGame._gStageManager.defeatMessage(_myTeam);
                    GameSceneClass._gMGGame._gTeamManager.killDefeatedTeam(_myTeam);
                }
            }
        }

        if (inData._hitType != eHitType.None)
        {
            // 피격 당할때 에페러티브, 피 뽑기 등
            _myCC.addBD(inData);
        }

        if (inOppoEn != null)
        {
            inOppoEn.attackSuccess();
        }


        return bBoss;
    }

    // AI에서 선택적으로 발동하면. doSkill() 호출 
    // 선택적 발동인 Catch 가드, 슈퍼캐치 등에 대해서는 향후
    // 확률적 발동에 따른 스킬 발동 승인 함수 필요.
    public void doSkill()
    {
        setStatus(eCharacterStatus.SkillReady);
        Debug.LogWarning("========= doSkill : eCharacterStatus.SkillReady");
    }

    public override void heal(float percent)
    {
        Debug.LogWarning("힐량 : " + GamePlayData._bossMaxHp * percent);
        // percent is a fraction of max HP, e.g. 0.1 with a max of 1000 adds 100, capped at the
        // max.
        _myCurHP += (GamePlayData._bossMaxHp * percent);

        if (_myCurHP >= GamePlayData._bossMaxHp)
        {
            _myCurHP = GamePlayData._bossMaxHp;
        }
    }

    protected override void Event(TrackEntry trackEntry, SpineEvent e)
    {
        base.Event(trackEntry, e);

        _myChampSkill.EventToSkill(trackEntry, e);
    }

    protected override void cleanUpOnDisable()
    {
        base.cleanUpOnDisable();

        if (GameSceneClass._gMGGame == null) return;
    }

    /// <summary>
    /// skill AI 에서 선택적으로 발동하면, runSkill()을 호출하고
    /// runSkill()은 Skill을 위해서 타겟을 트래킹한다. findSkillTarget()
    /// </summary>
    protected virtual void findSkillTarget()
    {
        // the nearest enemy in the skill's detect range (CONSkillCommonChamp sets it), as the heroes find theirs
        _mySkillTarget = GameSceneClass._gMGGame._gTeamManager.findSingleTargetNear(_myOppoTeam, _mySkillDetectRange, _myTransform.position, _attackType);
        if (_mySkillTarget != null)
        {
            _skillTargetPos = _mySkillTarget.getCenter();
        }
    }

    //---------------------------------------------
    public CONCharacter getSkillTargetChar()
    {
        // Returns null when no target was found. It throws if the target is not a CONCharacter.
        return (CONCharacter)_mySkillTarget;
    }
    public float getSkillCoolTime()
    {
        return _myChampSkill._skillCoolTime;
    }
    public float getSkillWp()
    {
        return _myChampSkill._skillCost;
    }
    public float getSkillDamage()
    {
        return _myChampSkill._attackRate;
    }

    /// <summary>
    /// (skill) CONChampAI 의 다이나믹 스폰 쿨타임이 끝나면, ableToUseSkill()를 호출한다.
    /// ableToUseSkill()는 스킬이 사용가능한 상태인지 검토
    /// </summary>
    /// <returns></returns>
    public bool ableToUseSkill()
    {
        bool bAbleToUse = false;

        eCharacterStatus eStatus = getStatus();

        // (1) 사용불능 상태이면 리턴
        // 캐릭터가 상태가 다른 스킬 사용중이면 리턴.  경직 포함
        if (eStatus == eCharacterStatus.Death ||
            eStatus == eCharacterStatus.Stun ||
            eStatus == eCharacterStatus.Catch ||
            eStatus == eCharacterStatus.Damage ||
            eStatus == eCharacterStatus.SkillOut ||

            eStatus == eCharacterStatus.SkillReady ||
            eStatus == eCharacterStatus.Skill ||
            eStatus == eCharacterStatus.Invincible ||
            eStatus == eCharacterStatus.Summon ||
            eStatus == eCharacterStatus.Cure
            )
        {
            return bAbleToUse;
        }

        // 챔프 스킬을 사용하지 못할 것 같은 상태이면 리턴.
        if (GameSceneClass._gMGGame._gChampManager.isSkillReadyChamp(_myTeam))
        {
            return bAbleToUse;
        }

        // wp가 해당 스킬의 소모 wp보다 낮을시 리턴
        if (GamePlayData._wpDic[_myTeam] < getSkillWp())
        {
            return bAbleToUse;
        }


        // (2) 발동할 챔프 스킬을 선별한다.
        findSkillTarget();

        if (_mySkillTarget != null)
        {
            // True needs all three: a target, no remaining cooldown, and a skill armed by
            // afterAttack.
            if (_myChampSkill._curSkillCoolDown <= 0)
            {
                bAbleToUse = false;
                if (_myChampSkill._bSkillOn)
                {
                    Debug.LogWarning("===== 현재 발동된 스킬 : " + _myChampSkill.getSelectedSkillType());
                    _myChampSkill._bSkillOn = false;
                    bAbleToUse = true;
                }
            }
        }

        return bAbleToUse;
    }

    public eHitType getDoingSkillType()
    {
        eHitType eType = eHitType.None;
        // Relies on enum order from Skill through Cure.
        if (getStatus() >= eCharacterStatus.Skill && getStatus() <= eCharacterStatus.Cure)
        {
            eType = _myChampSkill.getSkillType();
        }
        return eType;
    }

    public override sAttackPower getAttackPower()
    {
        Debug.LogWarning("===== 시트에서 얻어온 챔피언 공격력 : " + _hitData._attackPower);
        return new sAttackPower(_hitData._attackPower);
    }

    public override BaseHitData getHitData()
    {
        // Recomputed on every call so current item bonuses apply.
        _hitData._attackPower = new sAttackPower(UserData._selectChampData.ChampAtk * (1 + _myCharDt._myItemStat._itemAttackDamage), 0);
        return _hitData;
    }
}
