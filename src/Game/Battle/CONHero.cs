using GameDataEditor;
using Spine;
using UnityEngine;

// A hero: waits at the gate until the wave starts, then fights like any character.
// MGHero casts its skill (the CONSkill on the same object): SkillReady, Skill, SkillOut, paced by the animation events.
public class CONHero : CONCharacter
{
    // every third attack may be the hero's second attack (AttackAdd) when the hero has one
    const int ADD_ATTACK_COUNT = 3;

    public float _mySkillDetectRange;
    public Vector3 _skillTargetPos;
    protected CONEntity _mySkillTarget;
    protected CONSkill _myCONSkill;

    public override void Awake()
    {
        base.Awake();
        _myCONSkill = GetComponentInChildren<CONSkill>(true);
    }

    public override void OnEnable()
    {
        base.OnEnable();

        _myStatus = eCharacterStatus.None;
        NextState();
    }

    protected override void Event(TrackEntry trackEntry, Spine.Event e)
    {
        base.Event(trackEntry, e);
        _myCONSkill.EventToSkill(trackEntry, e);
    }

    protected override void afterAttack()
    {
        if (getStatus() == eCharacterStatus.Attack && _atkCount >= ADD_ATTACK_COUNT
            && getAniTime(eCharacterStatus.AttackAdd.ToString()) > 0f && bAbleToAddAttack())
        {
            setStatus(eCharacterStatus.AttackAdd);
            return;
        }
        base.afterAttack();
    }

    protected virtual bool bAbleToAddAttack()
    {
        return false;
    }

    protected virtual void findSkillTarget()
    {
        _mySkillTarget = null;
    }

    // WP cost, cool time and damage rate of the skill from the skill data and the item bonuses.
    public void SetSkillData()
    {
        GDESkillData skillDt = DBLoader.GetSkillData(_myKind.ToString());
        _myCONSkill._skillCost = Mathf.Max(0f, skillDt.Cost + _myCharDt.getItemSkillCost());
        _myCONSkill._skillCoolTime = Mathf.Max(0f, skillDt.CoolTime - _myCharDt.getItemCoolTime());
        _myCONSkill._attackRate = skillDt.Damage + _myCharDt.getItemSkillDamage();
    }

    public float getSkillWp()
    {
        return _myCONSkill._skillCost;
    }

    public float getSkillCoolTime()
    {
        return _myCONSkill._skillCoolTime;
    }

    public float getCurSkillCoolDown()
    {
        return _myCONSkill._curSkillCoolDown;
    }

    public float getSkillDamage()
    {
        return _myCONSkill._attackRate;
    }

    public CONCharacter getSkillTargetChar()
    {
        return (CONCharacter)_mySkillTarget;
    }

    // In the fight, not busy, cooled down, enough WP and something to cast at.
    public bool ableToUseSkill()
    {
        eCharacterStatus eStatus = getStatus();
        if (eStatus == eCharacterStatus.None ||
            eStatus == eCharacterStatus.Death ||
            eStatus == eCharacterStatus.DeathAway ||
            eStatus == eCharacterStatus.Stun ||
            eStatus == eCharacterStatus.Catch ||
            eStatus == eCharacterStatus.Damage ||
            eStatus == eCharacterStatus.DamageOut ||
            eStatus == eCharacterStatus.SkillReady ||
            eStatus == eCharacterStatus.Skill ||
            eStatus == eCharacterStatus.SkillOut)
        {
            return false;
        }

        if (_myCONSkill._curSkillCoolDown > 0f || GamePlayData._wpDic[_myTeam] < getSkillWp())
        {
            return false;
        }

        findSkillTarget();
        return _mySkillTarget != null;
    }

    public void doSkill()
    {
        if (_mySkillTarget != this)
        {
            _myTransform.localScale = new Vector3(_skillTargetPos.x < _myTransform.position.x ? -1f : 1f, 1f, 1f);
        }
        setStatus(eCharacterStatus.SkillReady);
    }
}
