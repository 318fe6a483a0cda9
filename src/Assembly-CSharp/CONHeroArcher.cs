/*
 * Gives a hero a per-frame move loop, a volley of arrows as its range attack, and an extra volley
 * that slows. Both volleys reuse one hit-data object, refilled from _hitData on each call, and aim
 * each arrow one unit further along x than the last. attackAddRange depends on the CONSkillNewbury
 * cached in OnEnable.
 */
using System.Collections;
using Stores;
using UnityEngine;

public class CONHeroArcher : CONHero
{
	private BaseHitData _dupedHitData;

	private SlowHitData _addAtkData;

	private CONSkillNewbury _nbCOnSkill;

	public override void Awake()
	{
		base.Awake();
		_dupedHitData = new BaseHitData();
		_addAtkData = new SlowHitData();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		_nbCOnSkill = (CONSkillNewbury)_myCONSkill;
		// Set after base.OnEnable, so it replaces any direction the base assigned there.
		_moveDir = eMoveDir.Right;
	}

	/// <summary>
	/// Runs the checks once before looping, then again every frame while status stays Move; when
	/// the status changes the loop ends and NextState picks the following state.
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
		_dupedHitData.dupeData(_hitData);
		// The arrow count comes from _hitData._hitMaxCount, while each arrow may hit only once.
		_dupedHitData._attackPower = new sAttackPower(getAttackPower());
		_dupedHitData._hitMaxCount = 1;
		// Arrow i aims at _targetPos.x + i, so three arrows land at x, x+1 and x+2; a count of 0
		// fires none.
		for (int i = 0; i < _hitData._hitMaxCount; i++)
		{
			CONEntity arrowEn = GameSceneClass._gMGPool.createObj(ePrefabs.NewburyArrow, _shootTsAtk.position);
			((CONArcherArrow)arrowEn).shoot(new Vector3(_targetPos.x + (float)i, _targetPos.y, _targetPos.z), _myTeam, _dupedHitData, ePrefabs.None);
		}
		MGSound._instance.playEff("effect_hero_attackBow", 1f);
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
		_addAtkData._hitType = eHitType.Slow;
		// Same scaling as the other heroes: (_addAtkDmgRate + _addAtckAddRate * level) percent of
		// both power parts, with the level taken from the Archer entry.
		_addAtkData._attackPower = new sAttackPower(getAttackPower()._pPower * (_nbCOnSkill._addAtkDmgRate * 0.01f + _nbCOnSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[ePrefabs.Archer]._skillLv[1]), getAttackPower()._mPower * (_nbCOnSkill._addAtkDmgRate * 0.01f + _nbCOnSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[ePrefabs.Archer]._skillLv[1]));
		_addAtkData._slowTime = 3f;
		// Negative rate for 3 seconds; the target's handling of it is outside this class.
		_addAtkData._slowVelRate = -0.75f;
		_addAtkData._hitColor = eHitColor.Purple;
		_addAtkData._hitMaxCount = 1;
		print("nbCOnSkill._arrowCnt : " + _nbCOnSkill._arrowCnt);
		// _arrowCnt of 0 or less fires nothing.
		for (int i = 0; i < _nbCOnSkill._arrowCnt; i++)
		{
			CONEntity arrowEn = GameSceneClass._gMGPool.createObj(ePrefabs.NewburyArrow, _shootTsAtk.position);
			((CONArcherArrow)arrowEn).shoot(new Vector3(_targetPos.x + (float)i, _targetPos.y, _targetPos.z), _myTeam, _addAtkData, ePrefabs.None);
		}
	}

	/// <summary>
	/// True only while _myTarget is set.
	/// </summary>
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
