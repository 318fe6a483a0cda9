/*
 * Gives this hero a melee sound and an extra melee attack that leaves a damage-over-time area
 * beside it. attackAddMelee(true) builds the area's hit data from the current _hitData and the
 * skill's values, then spawns a pooled area object and keeps it in _shootEn. attackAddMelee(false)
 * deactivates that object, so each on call should be followed by an off call. The extra attack is
 * allowed only while a normal target exists.
 */
using Stores;
using UnityEngine;

public class CONHeroAnne : CONHero
{
	private DotHitData _addAtkData;

	private CONSkillAnne _aConSkill;

	private CONEntity _shootEn;

	public override void Awake()
	{
		base.Awake();
		_addAtkData = new DotHitData();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		_aConSkill = (CONSkillAnne)_myCONSkill;
	}

	protected override void findSkillTarget()
	{
		base.findSkillTarget();
		_mySkillTarget = GameSceneClass._gMGGame._gTeamManager.findSingleTargetNear(_myOppoTeam, _mySkillDetectRange, _myTransform.position, _attackType);
		if (!(_mySkillTarget == null))
		{
			_skillTargetPos = _mySkillTarget.getCenter();
		}
	}

	protected override void MeleeAttack(bool bOnOff)
	{
		base.MeleeAttack(bOnOff);
		MGSound._instance.playEff("effect_hero_attackMelee1", 1f);
	}

	public override void attackAddMelee(bool bOnOff)
	{
		base.attackAddMelee(bOnOff);
		if (bOnOff)
		{
			_addAtkData.dupeData(_hitData);
			// Physical and magic power are both scaled by the base rate plus the per-level rate
			// times the second skill level, with all rates in percent. For example, rates 150 and
			// 10 at level 3 give 1.5 + 0.3 = 1.8 times power.
			_addAtkData._attackPower = new sAttackPower(getAttackPower()._pPower * (_aConSkill._addAtkDmgRate * 0.01f + _aConSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[_myKind]._skillLv[1]), getAttackPower()._mPower * (_aConSkill._addAtkDmgRate * 0.01f + _aConSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[_myKind]._skillLv[1]));
			_addAtkData._hitMaxCount = 100;
			_addAtkData._dotDurTime = _aConSkill._addAtkDur;
			_addAtkData._hitType = eHitType.Dot;
			float shootX = 0f;
			shootX = ((!(base._myTransform.localScale.x == 1f)) ? (getCenter().x - _aConSkill._addAtkExploRange * 0.5f) : (getCenter().x + _aConSkill._addAtkExploRange * 0.5f));
			_shootEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, new Vector3(shootX, getCenter().y, _myTransform.position.z));
			((CONWAatk)_shootEn).shootWide(_targetPos, _myTeam, _addAtkData, ePrefabs.None, Vector2.zero, new Vector2(_aConSkill._addAtkExploRange, _aConSkill._addAtkExploRange));
		}
		else
		{
			_shootEn.setActive(false);
			_shootEn = null;
		}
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
