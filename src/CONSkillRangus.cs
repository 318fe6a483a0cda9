/*
 * Hero skill that, on the Skill_Shoot event, fires a wide-area knock-back at the screen center,
 * chained to a slow. Knock-back distance, slow time and slow rate come from public fields copied
 * into the hit data in Awake, with the rate given in percent. EventToSkill fires once per cast
 * through the hero's _bSkillShot flag. activeSkill starts skill00 by name, which sets attack
 * power, spawns the pooled area attack and calls skillDone.
 */
using UnityEngine;
using System.Collections;

public class CONSkillRangus : CONSkill
{
	KnockBackData _kbData;
	SlowHitData _shData;
	public float _kbDist = 0f;
	public float _slowTime = 0f;
	public float _slowRate = 0f;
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
		_kbData = new KnockBackData();
		_shData = new SlowHitData();

		_kbData._hitType = eHitType.KnockBack;
		_kbData._knockBackDist = _kbDist;
		_kbData._hitMaxCount = _hitMaxCount;
		// The slow is linked as the Exit follow-up. Only the knock-back's power is refreshed per
		// cast; the slow keeps its Awake values.
		_kbData._nextData._nextType = eNextHit.Exit;
		_kbData._nextData._nextData = _shData;

		_shData._hitType = eHitType.Slow;
		_shData._slowTime = _slowTime;
		// A _slowRate of -40 becomes -0.4.
		_shData._slowVelRate = _slowRate / 100f;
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
			MGSound._instance.playEff("effect_hero_skillBomb", 1f, false);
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
		// With power 120, skill damage 100 and rate 50, the hit gets 120 * 1.5 = 180.
		_kbData._attackPower = new sAttackPower
			(
				_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
				_myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f)

			);

		// The area is a square of side _exploRange around _exploCenter.
		CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, Environments._screenCenter);

		((CONWAatk)arrEn).shootWide
			(Environments._screenCenter,
			_myCONHero._myTeam, 
			_kbData,
			ePrefabs.Fx_Slam,
			new Vector2(_exploCenter.x, _exploCenter.y),
			new Vector2(_exploRange, _exploRange));

		// skillDone follows the spawn in the same frame; the coroutine then ends after one yield.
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
