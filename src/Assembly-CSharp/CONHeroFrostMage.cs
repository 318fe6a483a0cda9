/*
 * Gives a hero a per-frame move loop, an iceball range attack and an extra iceball that slows.
 * Both shots use the same prefab and impact effect; only the hit data differs. The slow shot's
 * damage uses the FrostMage skill level and the CONSkillFrostMage cached in OnEnable.
 */
using System.Collections;
using Stores;
using UnityEngine;

public class CONHeroFrostMage : CONHero
{
	private BaseHitData _dupedHitData;

	private SlowHitData _addAtkData;

	private CONSkillFrostMage _nbCOnSkill;

	public override void Awake()
	{
		base.Awake();
		_dupedHitData = new BaseHitData();
		_addAtkData = new SlowHitData();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		_nbCOnSkill = (CONSkillFrostMage)_myCONSkill;
		// Set after base.OnEnable, overriding any direction chosen there.
		_moveDir = eMoveDir.Right;
	}

	/// <summary>
	/// Checks run once before the loop and every frame while status is Move; NextState runs when
	/// the status changes.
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
		_dupedHitData._attackPower = new sAttackPower(getAttackPower());
		// Each iceball hits at most one entity.
		_dupedHitData._hitMaxCount = 1;
		CONEntity iceballEn = GameSceneClass._gMGPool.createObj(ePrefabs.FrostMage_Iceball, _shootTsAtk.position);
		((CONDirectFire)iceballEn).shoot(_targetPos, _myTeam, _dupedHitData, ePrefabs.Fx_IceBlast);
		MGSound._instance.playEff("effect_hero_attackMelee1", 1f);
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
		// Level from the FrostMage entry; e.g. rates 150 and 10 at level 2 give 1.5 + 0.2 = 1.7
		// times each power part.
		_addAtkData._attackPower = new sAttackPower(getAttackPower()._pPower * (_nbCOnSkill._addAtkDmgRate * 0.01f + _nbCOnSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[ePrefabs.FrostMage]._skillLv[1]), getAttackPower()._mPower * (_nbCOnSkill._addAtkDmgRate * 0.01f + _nbCOnSkill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[ePrefabs.FrostMage]._skillLv[1]));
		_addAtkData._slowTime = 3f;
		// Milder slow than the archer's -0.75, lasting 3 seconds, and tinted blue.
		_addAtkData._slowVelRate = -0.3f;
		_addAtkData._hitColor = eHitColor.Blue;
		_addAtkData._hitMaxCount = 1;
		CONEntity iceballEn = GameSceneClass._gMGPool.createObj(ePrefabs.FrostMage_Iceball, _shootTsAtk.position);
		((CONDirectFire)iceballEn).shoot(_targetPos, _myTeam, _addAtkData, ePrefabs.Fx_IceBlast);
	}

	/// <summary>
	/// True only when a current target exists.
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
