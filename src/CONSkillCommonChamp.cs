/*
 * Drives a champion's four skill actions from Spine animation events. EventToSkill picks a skill
 * index from the champion's current status: Skill is 0, Invincible 1, Summon 2 and Cure 3. On the
 * first Skill_Shoot event of that action, it starts the matching skill coroutine by name and plays
 * that action's sound. skill00 is the basic strike: it sets physical-only power on the shared
 * normal hit record and spawns a 10 by 10 wide-area attack on the skill target's center.
 */
using UnityEngine;
using System.Collections;

public class CONSkillCommonChamp : CONChampSkill
{
   

    public Vector2 _exploCenter;

    public float _exploRange;

    public float _invincibleTime;

    public float _summonTime;
    
    public float _healRange;

    public float _healRate;
    
    public float _healRatePerLv;
	// Use this for initialization
	public override void Awake () 
	{
        base.Awake();

        // Built once; every cast of skill00 overwrites its attack power.
        _bhData = new BaseHitData();
        _bhData._hitType = eHitType.Normal;
        _bhData._nextData._nextType = eNextHit.None;

        _bhData._hitMaxCount = _hitMaxCount;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        _myCONChamp._mySkillDetectRange = _skillDetectRange;
    }

    public override void EventToSkill(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        base.EventToSkill(trackEntry, e);

        // Each branch sets _bSkillShot right after starting its skill, so further Skill_Shoot
        // events in the same action do nothing.
        switch(_myCONChamp.getStatus())
        {
            case eCharacterStatus.Skill:
                {
                    if (e.Data.Name.Equals("Skill_Shoot"))
                    {
                        if (!_myCONChamp._bSkillShot)
                        {
                            activeSkill(0, true);

                            _myCONChamp._bSkillShot = true;

                                MGSound._instance.PlayChampEff("Champ_Attack", 1f);
                        }
                    }
                }
                break;
            case eCharacterStatus.Invincible:
                {
                    if (e.Data.Name.Equals("Skill_Shoot"))
                    {
                        if (!_myCONChamp._bSkillShot)
                        {
                            activeSkill(1, true);

                            _myCONChamp._bSkillShot = true;

                                MGSound._instance.PlayChampEff("Champ_invincible", 1f);
                        }
                    }
                }
                break;
            case eCharacterStatus.Summon:
                {
                    if (e.Data.Name.Equals("Skill_Shoot"))
                    {
                        if (!_myCONChamp._bSkillShot)
                        {
                            activeSkill(2, true);
                            _myCONChamp._bSkillShot = true;
                               MGSound._instance.PlayChampEff("Champ_Summon", 1f);

                           
                        }
                    }
                }
                break;
            case eCharacterStatus.Cure:
                {
                    if (e.Data.Name.Equals("Skill_Shoot"))
                    {
                        if (!_myCONChamp._bSkillShot)
                        {
                            activeSkill(3, true);

                            _myCONChamp._bSkillShot = true;
                              
                                MGSound._instance.PlayChampEff("Champ_Heal", 1f);
                           
                        }
                    }
                }
                break;
        }
    }

    public override void activeSkill(int idx, bool bOnOff)
    {
        _sb.Remove(0, _sb.Length);
        // Index 0 to 3 maps to skill00 through skill03, resolved by name on this component.
        _sb.AppendFormat("skill0{0}", idx);
        StartCoroutine(_sb.ToString());
    }

    public override IEnumerator skill00()
    {
       

        // Only physical power is scaled; magic power is fixed at zero. For example, pPower 80,
        // skill damage 100 and rate 25 give 80 * 1.25 = 100.
        _bhData._attackPower = new sAttackPower(_myCONChamp.getAttackPower()._pPower * (_myCONChamp.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
            0f);

        // Spawns at the current skill target's center, which is read again for the shot on the
        // next line.
        CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myCONChamp.getSkillTargetChar().getCenter());

        // Limits this area attack to the base-only target level.
        arrEn._myTargetLv = eTargetLevel.BaseOnly;

        ((CONWAatk)arrEn).shootWide(_myCONChamp.getSkillTargetChar().getCenter(), _myCONChamp._myTeam, _bhData, ePrefabs.None, Vector2.zero, new Vector2(10f, 10f));
        // The hit effect is placed on the champion, not on the target.
        GameSceneClass._gMGPool.createObj(ePrefabs.Fx_CrossSlashHit, _myCONChamp._myTransform.position);

        skillDone();

        yield return null;
    }

    public override eHitType getSkillType()
    {
        return eHitType.Normal;
    }
    
}
