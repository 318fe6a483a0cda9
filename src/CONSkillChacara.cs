/*
 * Catches every enemy hero within range of the caster when its skill animation fires. Awake builds
 * one reusable catch record and a target list. On a Skill_Shoot event during Skill status, skill00
 * refreshes the record's attack power and gathers targets. For each target it spawns an arrow and
 * applies the hit directly, then ends the skill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CONSkillChacara : CONSkill
{

    private CatchData _hitData;

    public float _catchTime;

    List<CONHero> _targetHeroList;

    public float _addAtkDmgRate;

    public float _addAtckAddRate;

    public int _addAtkHitCount;

    public override void Awake()
    {
        base.Awake();

        createHitData();

        _targetHeroList = new List<CONHero>();
    }

    void createHitData()
    {
        _hitData = new CatchData();
        _hitData._hitType = eHitType.Catch;

        _hitData._hitMaxCount = _hitMaxCount;

        // Catch duration is copied from the inspector once, here; the CC side reads it as
        // _catchTime when the catch starts.
        _hitData._catchTime = _catchTime;

        _hitData._nextData._nextType = eNextHit.None;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        _myCONHero._mySkillDetectRange = _skillDetectRange;
    }

    public override void EventToSkill(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        base.EventToSkill(trackEntry, e);

        eCharacterStatus charStatus = _myCONHero.getStatus();

        if (charStatus == eCharacterStatus.Skill)
        {
            // 샷 하는 스킬의 경우 샷 타이밍이 마지막에 설정되어 있음을 전제로 함
            if (e.Data.Name.Equals("Skill_Shoot"))
            {
                if (!_myCONHero._bSkillShot)
                {
                    activeSkill(0, true);

                    _myCONHero._bSkillShot = true;
                }
            }
        }

    }

    public override void activeSkill(int idx, bool bOnOff)
    {
        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat("skill0{0}", idx);
        StartCoroutine(_sb.ToString());
    }

    IEnumerator skill00()
    {

        // The list is reused across casts, so it is emptied before the search refills it.
        _targetHeroList.Clear();

        _hitData._attackPower = new sAttackPower(_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
           _myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f));

        // Searches around the caster's own position using the detect range, not around the skill
        // target position.
        GameSceneClass._gMGGame._gHeroManager.findAllHeroInRange(_myCONHero._myOppoTeam, _skillDetectRange, _myCONHero._myTransform.position, _targetHeroList);

        for (int i = 0; i < _targetHeroList.Count; i++)
        {
            CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.ChacaraArrowSkill, _targetHeroList[i]._myTransform.position);
            ((CONChacaraArrowSkill)arrEn).shoot(_targetHeroList[i]._myTransform.position, _myCONHero._myTeam, _hitData, ePrefabs.None);
            // The hit is applied directly here, right after the arrow is spawned for the same
            // target.
            _targetHeroList[i].beHit(_myCONHero, _hitData);
        }

        // skillDone runs before the short wait, so the skill is finished as soon as all targets
        // are hit.
        skillDone();
        yield return new WaitForSeconds(0.08f);
    }

    IEnumerator skill01()
    {

        yield return null;
    }

    IEnumerator skill02()
    {

        yield return null;
    }



    public override eHitType getSkillType()
    {
        return eHitType.Normal;
    }

}
