/*
 * Hero skill that grabs the hero's current skill target and damages it on each Skill_Shoot
 * animation event. The first event of a cast plays a sound, starts skill00, sets attack power on
 * both hit data and applies the catch hit. Later events while still in Skill status apply the
 * plain damage hit. skill00 waits one frame, then calls skillDone.
 */
using UnityEngine;
using System.Collections;

public class CONSkillTuteo : CONSkill
{
	public CatchData _catData;
	BaseHitData _atkData;
	public float _catchTime = 0f;
	public bool _bFirstShot = false;

	public override void Awake()
	{
		base.Awake();

		createHitData();
	}

	void createHitData()
	{
		_catData = new CatchData();
		_atkData = new BaseHitData();

		_catData._hitType = eHitType.Catch;
		_catData._hitMaxCount = _hitMaxCount;
		_catData._nextData._nextType = eNextHit.None;
		// _catchTime is copied at Awake, so later edits do not change the catch.
		_catData._catchTime = _catchTime;
	}

	public override void OnEnable()
	{
		base.OnEnable();

		_myCONHero._mySkillDetectRange = _skillDetectRange;
	}

	public override void EventToSkill(Spine.TrackEntry trackEntry, Spine.Event e)
	{
		base.EventToSkill(trackEntry, e);

		eCharacterStatus status = _myCONHero.getStatus();
		if(status != eCharacterStatus.Skill)
		{
			return;
		}
		else if(e.Data.Name.Equals("Skill_Shoot"))
		{
			// The flag splits a cast: the first event catches, and once it is set, later events in
			// the same Skill status deal only the plain hit.
			if(!_myCONHero._bSkillShot)
			{
				MGSound._instance.playEff("effect_hero_attackMelee1", 1f, false);
				activeSkill(0, true);
				_myCONHero._bSkillShot = true;

				// Both hits use one tenth of the usual skill scale. With power 100, skill damage
				// 150 and rate 10, each gets 100 * 1.6 * 0.1 = 16.
				_atkData._attackPower = new sAttackPower
					(
						_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f) * 0.1f,
						_myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f) * 0.1f

					);

				_catData._attackPower = new sAttackPower
					(
						_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f) * 0.1f,
						_myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f) * 0.1f

					);

				// Applied after both powers are set, so the catch carries this cast's power.
				_myCONHero.getSkillTargetChar().beHit(_myCONHero, _catData);
			}
			else
			{
				
					// Later events reuse the power computed on the first event of the cast.
					_myCONHero.getSkillTargetChar().beHit(_myCONHero, _atkData);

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
		// StartCoroutine returns at this yield, so skillDone runs the next frame, after
		// EventToSkill has applied the catch.
		yield return null;

		skillDone();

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
		return eHitType.Catch;
	}
}
