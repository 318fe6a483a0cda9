/*
 * Turns a Spine animation event into a single area attack for one hero. Awake builds one reusable
 * normal hit record. When a Skill_Shoot event arrives while the hero is in Skill status and no
 * shot has fired yet, activeSkill(0) starts the skill00 coroutine by name. skill00 then stamps the
 * current attack power onto the shared record, spawns a wide-area attack at the hero's skill
 * target position, plays a slam effect and calls skillDone.
 */
using UnityEngine;
using System.Collections;

public class CONSkillAnne : CONSkill
{
   
    /// <summary>
    /// Created once in Awake and reused by every cast, so each cast overwrites its attack power
    /// before the hit is launched.
    /// </summary>
    private BaseHitData _hitData;

    public float _exploRange;

    public Vector2 _exploCenter;

    public float _addAtkDmgRate;

    public float _addAtckAddRate;

    public float _addAtkExploRange;

    public float _addAtkDur;

	// Use this for initialization
	public override void Awake () 
	{
        base.Awake();

        createHitData();
    }

    void createHitData()
    {
        _hitData = new BaseHitData();
        _hitData._hitType = eHitType.Normal;

        _hitData._hitMaxCount = _hitMaxCount;

        _hitData._nextData._nextType = eNextHit.None;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Copies this skill's detect range onto the hero each time the component is enabled.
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
                // _bSkillShot keeps a repeated Skill_Shoot event from firing the skill twice in
                // one cast.
                if (!_myCONHero._bSkillShot)
                {
                   
                        MGSound._instance.playEff("effect_hero_skillFireball", 1f, false);
                   

                    activeSkill(0, true);

                    _myCONHero._bSkillShot = true;
                }
            }
        }
    }

    public override void activeSkill(int idx, bool bOnOff)
    {
        _sb.Remove(0, _sb.Length);
        // Builds the coroutine name from the index: idx 0 gives "skill00", which StartCoroutine
        // looks up on this component by name.
        _sb.AppendFormat("skill0{0}", idx);
        StartCoroutine(_sb.ToString());
    }

    IEnumerator skill00()
    {
        // Both powers are scaled by skill damage plus the per-level rate, each read as a
        // percentage. For example, pPower 100, skill damage 150 and rate 20 give 100 * (1.5 + 0.2)
        // = 170.
        _hitData._attackPower = new sAttackPower(_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
         _myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f));

        CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myCONHero._skillTargetPos);

        ((CONWAatk)arrEn).shootWide(_myCONHero._skillTargetPos, _myCONHero._myTeam, _hitData, ePrefabs.None, _exploCenter, new Vector2(_exploRange, _exploRange));

        Global.playParticle(ePrefabs.Fx_Slam, _myCONHero._myTransform.position);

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
        return eHitType.Normal;
    }

}
