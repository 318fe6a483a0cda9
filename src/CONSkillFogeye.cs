/*
 * Fires a stunning projectile from a hero when its skill animation reaches the shoot event. Awake
 * builds a reusable stun record from the inspector stun time and hit cap. EventToSkill starts
 * skill00 once per cast, and skill00 sets attack power, spawns a projectile at the _shootTsAdd
 * transform and sends it toward the skill target position before ending the skill.
 */
using UnityEngine;
using System.Collections;

public class CONSkillFogeye : CONSkill
{
   
    private StunHitData _shData;

    public float _stunTime;

    public float _addAtkDmgRate;

    public float _addAtckAddRate;

    public float _addAtkExploRange;

    public float _addAtkStunTime;

    public int _addAtkHitCount;

	// Use this for initialization
	public override void Awake () 
	{
        base.Awake();
        createHitData();


    }

    void createHitData()
    {
        _shData = new StunHitData();
        _shData._hitType = eHitType.Stun;

        // Copied once in Awake, so changing _stunTime later has no effect on this record.
        _shData._stunTime = _stunTime;
        _shData._hitMaxCount = _hitMaxCount;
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
        // Attack power is set on each cast before the projectile takes the record.
        _shData._attackPower = new sAttackPower(_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
         _myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f));

        // Spawned at _shootTsAdd rather than at the hero's own position, so the shot leaves from
        // that transform.
        CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.FogeyeArrowSkill, _myCONHero._shootTsAdd.position);
        ((CONDirectFire)arrEn).shoot(_myCONHero._skillTargetPos, _myCONHero._myTeam, _shData, ePrefabs.None);

        skillDone();

        yield return null;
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
        return eHitType.KnockBack;
    }

}
