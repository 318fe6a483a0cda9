/*
 * Gives this hero its own arrow shot and an extra ranged attack that strikes several random foes
 * at once. bAbleToAddAttack fills the reused _atkAddTargetList with nearby foes, asking for the
 * skill's hit count. attackAddRange then hits each listed target directly with an airborne hit and
 * plays a thorn effect at its feet, so the check must run before the attack. Skill targets are
 * looked up among heroes only.
 */
using System.Collections.Generic;
using Stores;
using UnityEngine;

public class CONHeroChacara : CONHero
{
	private AirBorneData _addAtkData;

	private CONSkillChacara _ccConSKill;

	private List<CONEntity> _atkAddTargetList;

	private CONEntity _tempEn;

	public override void Awake()
	{
		base.Awake();
		_addAtkData = new AirBorneData();
		_atkAddTargetList = new List<CONEntity>();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		_ccConSKill = (CONSkillChacara)_myCONSkill;
	}

	protected override void RangeAttack()
	{
		base.attackSuccess();
		// Unlike the extra attack, this writes straight into the shared _hitData, resetting its
		// power to the current attack power before the arrow takes it.
		_hitData._attackPower = new sAttackPower(getAttackPower());
		CONEntity arrowEn = GameSceneClass._gMGPool.createObj(ePrefabs.ChacaraArrow, _shootTsAtk.position);
		((CONDirectFire)arrowEn).shoot(_targetPos, _myTeam, _hitData, ePrefabs.None);
	}

	protected override void findSkillTarget()
	{
		base.findSkillTarget();
		_mySkillTarget = GameSceneClass._gMGGame._gHeroManager.findOneHero(_myOppoTeam, _myCONSkill._skillDetectRange, _myTransform.position);
		if (!(_mySkillTarget == null))
		{
			_skillTargetPos = _mySkillTarget._myTransform.position;
		}
	}

	public override void attackAddRange()
	{
		_addAtkData.dupeData(_hitData);
		_addAtkData._hitType = eHitType.Airborne;
		_addAtkData._attackPower = new sAttackPower(getAttackPower()._pPower * (_ccConSKill._addAtkDmgRate * 0.01f + _ccConSKill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[_myKind]._skillLv[1]), getAttackPower()._mPower * (_ccConSKill._addAtkDmgRate * 0.01f + _ccConSKill._addAtckAddRate * 0.01f * (float)UserData._myHeroData[_myKind]._skillLv[1]));
		_addAtkData._hitMaxCount = 1;
		for (int i = 0; i < _atkAddTargetList.Count; i++)
		{
			_tempEn = _atkAddTargetList[i];
			((CONCharacter)_tempEn).beHit(this, _addAtkData);
			Global.playParticle(ePrefabs.Fx_Thorn, new Vector3(_tempEn.getCenter().x, _tempEn._myTransform.position.y, _tempEn._myTransform.position.z));
		}
	}

	protected override bool bAbleToAddAttack()
	{
		bool result = false;
		GameSceneClass._gMGGame._gTeamManager.findMultiRndTarget(_myOppoTeam, _detectRange, _myTransform.position, _ccConSKill._addAtkHitCount, _atkAddTargetList);
		if (_atkAddTargetList.Count > 0)
		{
			result = true;
		}
		return result;
	}
}
