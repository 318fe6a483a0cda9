/*
 * Hero skill that, on the Skill_Shoot event, rains five wide-area slow hits on the screen center
 * 0.1 seconds apart. The slow lasts 5 seconds at rate -0.5 and covers a square of side 16.5 around
 * _exploCenter; only attack power is recomputed per cast. EventToSkill fires once per cast through
 * the hero's _bSkillShot flag. activeSkill starts the coroutine named skill0 followed by the
 * index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CONSkillNewbury : CONSkill
{
	public BaseHitData _bhData;
	SlowHitData _shData;
	float _slowTime = 0f;
	float _slowRate = 0f;
	float _exploRange = 0f;
	public Vector2 _exploCenter = Vector2.zero;
	Vector3[] _targetPosArr;
	List<CONEntity> _targetEnList;
	public int _arrowCnt = 2;
	public float _addAtkDmgRate = 0f;
	public float _addAtckAddRate = 0f;

	const int ARROW_MAXCOUNT = 5;

	public override void Awake()
	{
		base.Awake();

		createHitData();
	}

	void createHitData()
	{
		_shData = new SlowHitData();
		_shData._hitType = eHitType.Slow;
		_shData._slowTime = 5f;
		_shData._slowVelRate = -0.5f;
		// _hitMaxCount is copied at Awake, so a later change does not reach the hit data.
		_shData._hitMaxCount = _hitMaxCount;
		_shData._hitColor = eHitColor.Purple;
		_exploRange = 16.5f;
	}

	public override void OnEnable()
	{
		base.OnEnable();

		// Hands the skill detect range to the hero each time this component is enabled.
		_myCONHero._mySkillDetectRange = _skillDetectRange;
	}

	public override void EventToSkill(Spine.TrackEntry trackEntry, Spine.Event e)
	{
		base.EventToSkill(trackEntry, e);

		eCharacterStatus status = _myCONHero.getStatus();
		if (status != eCharacterStatus.Skill)
		{
			return;
		}
		else if (e.Data.Name.Equals("Skill_Shoot") && !_myCONHero._bSkillShot)
		{
			MGSound._instance.playEff("effect_hero_attackCrossbow", 1f, false);
			activeSkill(0, true);
			_myCONHero._bSkillShot = true;
		}
	}

	public override void activeSkill(int idx, bool bOnOff)
	{
		// Clears the shared builder so the name is exactly skill0 plus the index, for example
		// skill00 for index 0.
		_sb.Remove(0, _sb.Length);
		_sb.AppendFormat("skill0{0}", idx);
		StartCoroutine(_sb.ToString());

	}

	IEnumerator skill00()
	{
		bool bDone = false;
		int idx = 0;

		// With power 80, skill damage 100 and rate 25, each hit gets 80 * 1.25 = 100.
		_shData._attackPower = new sAttackPower
			(
				_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
				_myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f)

			);

		// skillDone runs before the first hit; hits keep spawning after it.
		skillDone();

		while (!bDone)
		{
			CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, Environments._screenCenter);

			((CONWAatk)arrEn).shootWide
			(Environments._screenCenter,
				_myCONHero._myTeam,
				_shData,
			ePrefabs.Fx_ArcherSkill,
				new Vector2(_exploCenter.x, _exploCenter.y),
				new Vector2(_exploRange, _exploRange));

			// Each spawned hit can reach all target levels.
			arrEn._myTargetLv = eTargetLevel.All;
			idx++;

			// Five hits at 0.1 second spacing spawn over 0.4 seconds.
			if (idx >= ARROW_MAXCOUNT)
			{
				bDone = true;
			}

			yield return new WaitForSeconds(0.1f);
		}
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
