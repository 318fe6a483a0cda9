using System;
using UnityEngine;
using Spine;
using SpineEvent = Spine.Event;
using System.Collections;
using System.Text;

/// <summary>
/// Skill component of a champion. The base class drives the skill state machine from Spine
/// animation events, and subclasses override the decision hooks at the bottom.
/// </summary>
public class CONChampSkill : MonoBehaviour
{
    protected CONChamp _myCONChamp;
    protected StringBuilder _sb;
    protected int _mySKillLv;
    public float _attackRate = 0;
    public float _attackRatePerSkillLv = 0;

    public float _skillDetectRange;     // 챔피언 스킬 사거리

    // data
    // skill - Area 의 중요도가 상대적으로 약하기 때문에, 이와 관련된 세부항목은 제외한다.
    // 나중에 아이템이나 가위와 같은 특별한 기믹 스킬 추가 가능성이 있기 때문에.

    // skill cool time
    public int _hitMaxCount;
    public float _skillCoolTime;            // 챔피언 스킬 강화 공격 CoolTime
    public float _skillCost;                // 챔피언 스킬 강화 공격 Gauge

    // 현재 CoolTime
    public float _curSkillCoolDown = 0f;
    public int _atkTwoCount;

    //---------------------------------------------
    protected BaseHitData _bhData;

    // AI 에서 결정한 챔피언 스킬 타입
    public eChampSkillType _selectedSkillType;

    // Invincible 
    public bool _bInvincibleOn = false;

    // Summon
    public bool _bSummonOn = false;

    // skill activate 
    public bool _bSkillOn;

    // 스킬 횟수 제한
    public int _invinLimitCnt;
    public int _summonLimitCnt;
    public int _cureLimitCnt;

    // 화염병과 같은 연출용 포탄
    protected CONEffect _tempEff;

    public virtual void Awake()
    {
        // The parent CONChamp registers this component as its skill. Anything that reads
        // _myCONChamp._myChampSkill depends on this Awake having run first.
        _myCONChamp = GetComponentInParent<CONChamp>();
        _myCONChamp._myChampSkill = this;
        _sb = new StringBuilder();
    }

    /// <summary>
    /// Everything reset here applies again each time the object is re-enabled, so a reused champion
    /// starts at level 1, with no cooldown and PowerAttack selected.
    /// </summary>
    public virtual void OnEnable()
    {
        _mySKillLv = 1;
        _curSkillCoolDown = 0f;
        _selectedSkillType = eChampSkillType.PowerAttack;
        _bSummonOn = _bInvincibleOn = false;
        _bSkillOn = false;
    }

    public virtual void Update()
    {
        // cool down
        if (_curSkillCoolDown > 0)
        {
            // The cooldown can end slightly below zero. Callers should treat any value of zero or
            // less as ready.
            _curSkillCoolDown -= Time.deltaTime;
        }
    }

    public void SetSkillData()
    {
        Debug.LogWarning("========= 챔피언 생성과 동시에 SetSkillData");

        // skill gauge bar(min 0, max 100)
        _skillCost = 5;
        // Cost and cool time are fixed here. The values read from the sheets below only set rate
        // and use limits.
        _skillCoolTime = 5;

        // 시트에서 가져오자 - 발동 확률 및 제한 횟수 해결
        _attackRate = UserData._selectChampData.ChampSkDt1[1];

        // The sheet arrays use different slots for each limit (index 2, 1, 2). Changing a sheet
        // layout means changing these indices too.
        _invinLimitCnt = UserData._selectChampData.ChampSkDt2[2];
        Debug.LogWarning("========= _invinLimitCnt : " + _invinLimitCnt);
        _summonLimitCnt = UserData._selectChampData.ChampSkDt3[1];
        _cureLimitCnt = UserData._selectChampData.ChampSkDt4[2];
    }

    public void setSkillType(eChampSkillType _eSkillType) {
        _selectedSkillType = _eSkillType;
        Debug.LogWarning("========= _selectedSkillType : " + _selectedSkillType);
    }

    public eChampSkillType getSelectedSkillType()
    {
        return _selectedSkillType;
    }

    /// <summary>
    /// CONMon 에서 호출
    /// 보스 몬스터는 스킬 선택만 가능 skillIndex = 0
    /// 앙상블 보스는 0,1,2 모두 가능하다.
    /// </summary>
    public virtual void activeSkill(int idx, bool bOnOff)
    {
        Debug.Log("  __ public virtual void activeSkill(int idx) :: " + idx);
    }


    /// <summary>
    /// 스킬사용 관련 상태 제어에서는 다른 case  에 따른 BrM 행동이 필요없기 때문에 제어를 확실히 셔야한다.
    /// 제어의 주체는 BrM 이다. 
    /// 동기화 처리에 대한 확인 필요하다
    /// CONChamp 를 호출하여 캐릭터 상태를 적용시킨다.
    /// 이후 각각의 스킬 코루틴으로 진행한다.
    /// </summary>
    /// <param name="trackEntry"></param>
    /// <param name="e"></param>
	public virtual void EventToSkill(TrackEntry trackEntry, SpineEvent e)
    {
        // Only animation events named AniEnd_SkillReady or AniEnd_Skill move the state. All other
        // events, and all other statuses, are ignored.
        switch (_myCONChamp.getStatus())
        {
            case eCharacterStatus.SkillReady:
                if (e.Data.Name.Equals("AniEnd_SkillReady"))
                {
                    Debug.LogWarning("=== doSkill === : " + _selectedSkillType);
                    switch (_selectedSkillType)
                    {
                        // None is handled like PowerAttack because skillDone resets the selection
                        // to None.
                        case eChampSkillType.None:
                        case eChampSkillType.PowerAttack:
                            _myCONChamp.setStatus(eCharacterStatus.Skill);
                            break;
                        case eChampSkillType.Invincible:
                            _myCONChamp.setStatus(eCharacterStatus.Invincible);
                            break;
                        case eChampSkillType.Summon:
                            _myCONChamp.setStatus(eCharacterStatus.Summon);
                            break;
                        case eChampSkillType.Cure:
                            _myCONChamp.setStatus(eCharacterStatus.Cure);
                            break;
                    }
                }
                break;

            case eCharacterStatus.Skill:
            case eCharacterStatus.Invincible:
            case eCharacterStatus.Summon:
            case eCharacterStatus.Cure:
                // Every skill status leaves through the same AniEnd_Skill event into SkillOut.
                if (e.Data.Name.Equals("AniEnd_Skill"))
                {
                    _myCONChamp.setStatus(eCharacterStatus.SkillOut);
                }
                break;
        }
    }

    /// <summary>
    /// EventToSkill() 에서 특정 animationClip 의 끝에 도달하면,
    /// 해당 스킬 
    /// </summary>
    /// <returns></returns>
    public virtual IEnumerator skill00()
    {
         MGSound._instance.PlayChampEff("Champ_Attack", 1.5f);

        // 보스 강화 공격 구현
        _bhData._attackPower = new sAttackPower((_myCONChamp.getAttackPower()._pPower * ( (_myCONChamp.getSkillDamage() * 0.01f) + (_attackRatePerSkillLv * 0.01f)) ), 0);

        CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myCONChamp.getCenter());
        // This area hit, 6 by 6 around the champion's centre, applies only to targets at the
        // BaseOnly level.
        arrEn._myTargetLv = eTargetLevel.BaseOnly;
        ((CONWAatk)arrEn).shootWide(_myCONChamp.getCenter(), _myCONChamp._myTeam, _bhData, ePrefabs.None, Vector2.zero, new Vector2(6f, 6f));

        GameSceneClass._gMGPool.createObj(ePrefabs.Fx_CrossSlashHit, _myCONChamp._myTransform.position);

        // 이펙트 진동
        this.StartCoroutine(Util.earthQuake(.1f));

        // The cooldown starts as soon as the hit is spawned.
        skillDone();

        yield return null;
    }

    public virtual IEnumerator skill01()
    {
        Debug.LogWarning("=====  무적 시작");
         MGSound._instance.PlayChampEff("Champ_invincible", 1.5f);
        _bInvincibleOn = true;        

        _tempEff = (CONEffect)Global.playParticle(ePrefabs.Fx_BossInvincible, _myCONChamp.getCenter());

        // magenta bubble
        bool bDone = false;
        // The loop body runs once, so invincibility lasts 5 seconds. The cooldown starts only
        // after that.
        while (!bDone)
        {
            yield return new WaitForSeconds(5);
            bDone = true;
        }

        _bInvincibleOn = false;
        _tempEff.setActive(false);

        Debug.LogWarning("무적 종료 =====");
        skillDone();
        yield return null;
    }

    public virtual IEnumerator skill02()
    {
        Debug.LogWarning("===== 소환 부스터 시작");
         MGSound._instance.PlayChampEff("Champ_Summon", 1.5f);
        _bSummonOn = true;

        _tempEff = (CONEffect)Global.playParticle(ePrefabs.Fx_BossSummon, _myCONChamp.getCenter());

        // 부스터 지속 시간
        bool bDone = false;
        while (!bDone)
        {
            // The summon boost lasts 3 seconds before skillDone starts the cooldown.
            yield return new WaitForSeconds(3);
            bDone = true;
        }

        _bSummonOn = false;

        Debug.LogWarning("소환 부스터 종료 =====");
        skillDone();
        yield return null;
    }

    // ===============
    // skill 03
    // ===============
    public virtual IEnumerator skill03()
    {
        // 보스 스킬
        Debug.LogWarning("===== 힐 시전");
         MGSound._instance.PlayChampEff("Champ_Heal", 1.5f);

        Global.playParticle(ePrefabs.Fx_BossCure, _myCONChamp.getCenter());

        // 부스터 타입
        // 개인 부스터 같은 경우는 관련 캐릭터의 Effect 나 Particle 작업을 처리한다.
        GameSceneClass._gMGGame._gChampManager.healAllChamp(_myCONChamp._myTeam, 0.2f);

        skillDone();
        yield return null;
    }

    /// <summary>
    /// 스킬 사용한 후 cool down , gaging  처리
    /// </summary>
    public virtual void skillDone()
    {
        // This restarts the cooldown from the full cool time and clears the selection, so the next
        // skill needs a new choice.
        _curSkillCoolDown = _skillCoolTime;
        _bSkillOn = false;
        _selectedSkillType = eChampSkillType.None;
    }

    /// <summary>
    /// CONChamp 은 CONChampAI에서 CoolTime 이 되면 직접 판단하여 호출한다. 따라서, 이 함수는 껍데기이다.
    /// CONMon 은 CONMonAI에서 그리고 getSkillTargetChar 를 가져와서 판단한다. 
    /// </summary>
    /// <returns></returns>
    public virtual bool ableToUseSkill() { return false; }

    /// <summary>
    /// CONChamp 은 CONChampAI에서 직접 판단한다. 따라서, 이 함수는 껍데기이다.
    /// CONMon 은 CONMonAI에서 그리고 getSkillTargetChar 를 가져와서 판단한다. 
    /// </summary>
    /// <returns></returns>
    public virtual eHitType getSkillType() { return eHitType.None; }

}
