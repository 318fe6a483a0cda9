/*
 * Hero skill that, on the Skill_Shoot event, strikes a wide area around the hero with a stun and
 * then shakes the camera. Stun time and hit count come from public fields copied into the stun
 * data in Awake. EventToSkill fires once per cast through the hero's _bSkillShot flag. activeSkill
 * starts skill00 by name, which sets attack power, spawns the pooled area attack, calls skillDone
 * and starts a 0.5 second shake.
 */
using UnityEngine;
using System.Collections;

public class CONSkillPaladin : CONSkill
{
	StunHitData _shData;
	public float _stunTime = 0f;
	public float _exploRange = 0f;
	public Vector2 _exploCenter = Vector2.zero;
	public float _addAtkDmgRate = 0f;
	public float _addAtckAddRate = 0f;
	public float _addAtkExploRange = 0;

	public override void Awake()
	{
		base.Awake();

		createHitData();
	}

	void createHitData()
	{
		_shData = new StunHitData();
		_shData._hitType = eHitType.Stun;
		// Copied at Awake, so _stunTime must be set before then, for instance from serialized
		// inspector values.
		_shData._stunTime = _stunTime;
		_shData._hitMaxCount = _hitMaxCount;
		_shData._nextData._nextType = eNextHit.None;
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
		else if(e.Data.Name.Equals("Skill_Shoot") && !_myCONHero._bSkillShot)
		{
			MGSound._instance.playEff("effect_hero_skillMagic", 1f, false);
			activeSkill(0, true);
			_myCONHero._bSkillShot = true;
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
		// With power 150, skill damage 200 and rate 0, the stun hit gets 150 * 2 = 300.
		_shData._attackPower = new sAttackPower
			(
				_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f), 
				_myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f)

			);

		CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myCONHero.getCenter());

		((CONWAatk)arrEn).shootWide
			(_myCONHero.getCenter(),
			_myCONHero._myTeam, 
			_shData, 
			ePrefabs.Fx_Hammer,
			_exploCenter, 
			new Vector2(_exploRange, _exploRange),
			1.0f);
		
		skillDone();

		// The shake starts only after the hit is spawned and skillDone has run.
		StartCoroutine(Util.earthQuake(0.5f));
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
		return eHitType.StatUpDown;
	}
}
