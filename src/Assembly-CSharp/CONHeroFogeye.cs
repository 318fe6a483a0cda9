/*
 * Gives this hero a bow shot and an extra ranged attack that lobs a stunning grenade at its
 * target. Normal shots use _dupedHitData, a copy of _hitData, so the shared hit data keeps its
 * values. The grenade uses _addAtkData, scaled by the skill's rates, with its hit count, stun time
 * and explosion size taken from the skill. The skill target is simply the current normal target.
 */
using Stores;
using UnityEngine;

public class CONHeroFogeye : CONHero
{
	private BaseHitData _dupedHitData;

	private StunHitData _addAtkData;

	private CONSkillFogeye _feCOnSkill;

	public override void Awake()
	{
		base.Awake();
		_dupedHitData = new BaseHitData();
		_addAtkData = new StunHitData();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		_feCOnSkill = (CONSkillFogeye)_myCONSkill;
		// This is set after base.OnEnable, so the fixed range of 12 replaces whatever the base
		// assigned.
		_mySkillDetectRange = 12f;
	}

	protected override void RangeAttack()
	{
		base.attackSuccess();
		_dupedHitData.dupeData(_hitData);
		_dupedHitData._attackPower = new sAttackPower(getAttackPower());
		_dupedHitData._hitMaxCount = 1;
		CONEntity arrowEn = GameSceneClass._gMGPool.createObj(ePrefabs.FogeyeArrow, _shootTsAtk.position);
		((CONArrow)arrowEn).shoot(new Vector3(_targetPos.x, _targetPos.y, _targetPos.z), _myTeam, _dupedHitData, ePrefabs.None);
		MGSound._instance.playEff("effect_hero_attackBow", 1f);
	}

	protected override void findSkillTarget()
	{
		base.findSkillTarget();
		// With no current target, _mySkillTarget keeps whatever base.findSkillTarget left in it.
		if (_myTarget != null)
		{
			_mySkillTarget = _myTarget;
		}
		if (!(_mySkillTarget == null))
		{
			_skillTargetPos = _mySkillTarget.getCenter();
		}
	}

	public override void attackAddRange()
	{
		_addAtkData.dupeData(_hitData);
		_addAtkData._hitType = eHitType.Stun;
		_addAtkData._attackPower = new sAttackPower(getAttackPower()._pPower * (_feCOnSkill._addAtkDmgRate * 0.01f + _feCOnSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[_myKind]._skillLv[1]), getAttackPower()._mPower * (_feCOnSkill._addAtkDmgRate * 0.01f + _feCOnSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[_myKind]._skillLv[1]));
		_addAtkData._hitMaxCount = _feCOnSkill._addAtkHitCount;
		_addAtkData._stunTime = _feCOnSkill._addAtkStunTime;
		CONEntity grenadeEn = GameSceneClass._gMGPool.createObj(ePrefabs.FogeyeGrenade, _shootTsAdd.position);
		((CONHeroGrenade)grenadeEn).shootWide(_targetPos, _myTeam, _addAtkData, ePrefabs.None, Vector2.zero, new Vector2(_feCOnSkill._addAtkExploRange, _feCOnSkill._addAtkExploRange));
	}

	protected override bool bAbleToAddAttack()
	{
		bool result = false;
		if (_myTarget != null)
		{
			result = true;
		}
		return result;
	}
}
