/*
 * Gives this hero a melee sound and an extra ranged action that heals its own team in an area
 * centered on itself. attackAddRange overwrites the shared _targetPos with the hero's position,
 * then spawns a pooled wide heal that uses _headDt.
 */
using Stores;
using UnityEngine;

public class CONHeroDrock : CONHero
{
	private BaseHitData _headDt;

	public override void Awake()
	{
		base.Awake();
		_headDt = new BaseHitData();
	}

	public override void OnEnable()
	{
		base.OnEnable();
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
		MGSound._instance.playEff("effect_hero_attackMelee2", 1f);
	}

	public override void attackAddRange()
	{
		base.attackAddRange();
		_targetPos = _myTransform.position;
		_headDt._hitType = eHitType.Heal;
		// The heal is a ratio, not a point value: rate 20 and per-level rate 5 at level 2 give 0.2
		// + 0.1 = 0.3.
		_headDt._healPower._hPower = ((CONSkillDrock)_myCONSkill)._healRate * 0.01f + ((CONSkillDrock)_myCONSkill)._healRatePerLv * 0.01f * (float)UserData._myHeroData[_myKind]._skillLv[1];
		_headDt._healPower._type = ePowerType.Rate;
		_headDt._hitMaxCount = ((CONSkillDrock)_myCONSkill)._hitMaxCount;
		CONEntity healEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaHeal, _targetPos);
		((CONWideHeal)healEn).shootWide(_targetPos, _myTeam, _headDt, ePrefabs.None, Vector2.zero, new Vector2(((CONSkillDrock)_myCONSkill)._healRange, ((CONSkillDrock)_myCONSkill)._healRange));
	}
}
