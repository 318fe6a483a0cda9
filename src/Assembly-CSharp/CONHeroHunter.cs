/*
 * Gives a hero a per-frame move loop and a rifle attack that spawns a damage area right at the
 * target, plus an extra blast at the same spot. RangeAttack stores the aim point in _shootPos and
 * attackAddRange reuses it, so the extra blast lands where the last normal shot landed. The skill
 * object is cached in OnEnable.
 */
using System.Collections;
using Stores;
using UnityEngine;

public class CONHeroHunter : CONHero
{
	/// <summary>
	/// Shared between the two attacks; stays Vector3.zero until the first RangeAttack.
	/// </summary>
	private Vector3 _shootPos;

	private BaseHitData _addAtkData;

	private CONSkillRangus _rConSkill;

	public override void Awake()
	{
		base.Awake();
		_addAtkData = new BaseHitData();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		_rConSkill = (CONSkillRangus)_myCONSkill;
		// Overrides any direction base.OnEnable set.
		_moveDir = eMoveDir.Right;
	}

	/// <summary>
	/// Checks run once, then every frame while status is Move; a status change ends the loop and
	/// NextState takes over.
	/// </summary>
	protected override IEnumerator MoveState()
	{
		checkDeath();
		setMoveSpeedByDir();
		checkCurMoveDir();
		while (getStatus() == eCharacterStatus.Move)
		{
			checkDeath();
			setMoveSpeedByDir();
			moveDirection();
			checkCurMoveDir();
			startSearchCR();
			startNearTargetSearch();
			yield return null;
		}
		NextState();
	}

	protected override void RangeAttack()
	{
		base.attackSuccess();
		_hitData._attackPower = new sAttackPower(getAttackPower());
		// Without a target, falls back to _targetPos; otherwise aims at the target's center.
		if (_myTarget == null)
		{
			_shootPos = _targetPos;
		}
		else
		{
			_shootPos = _myTarget.getCenter();
		}
		CONEntity atkEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _shootPos);
		((CONWAatk)atkEn).shoot(_shootPos, _myTeam, _hitData, ePrefabs.None);
		MGSound._instance.playEff("effect_hero_attackRifle", 1f);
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

	public override void attackAddRange()
	{
		_addAtkData.dupeData(_hitData);
		// Scaled by (_addAtkDmgRate + _addAtckAddRate * level)% with the Hunter level; e.g. 200
		// and 20 at level 1 give 2.2.
		_addAtkData._attackPower = new sAttackPower(getAttackPower()._pPower * (_rConSkill._addAtkDmgRate * 0.01f + _rConSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[ePrefabs.Hunter]._skillLv[1]), getAttackPower()._mPower * (_rConSkill._addAtkDmgRate * 0.01f + _rConSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[ePrefabs.Hunter]._skillLv[1]));
		// The blast may hit up to 3 entities and shows Fx_Boom.
		_addAtkData._hitMaxCount = 3;
		CONEntity atkEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _shootPos);
		((CONWAatk)atkEn).shoot(_shootPos, _myTeam, _addAtkData, ePrefabs.Fx_Boom);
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
