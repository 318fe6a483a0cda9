/*
 * Mage hero: its normal ranged attack fires an arrow projectile, and its additional attack throws
 * a grenade that explodes over an area. Skill targeting picks the nearest opponent, then aims at a
 * point halfway along x between that opponent and an enemy base. Awake creates reusable hit data,
 * and OnEnable stores the skill as CONSkillJamega; attackAddRange reads that skill for its rates
 * and explosion range.
 */
using UnityEngine;

public class CONHeroMage : CONHero {

    BaseHitData _addAtkData;

    CONSkillJamega _jConSkill;

    //===================================================================================

    public CONHeroMage() { }

    //===================================================================================

    public override void Awake() {
        base.Awake();

        this._addAtkData = new BaseHitData();
    }
    public override void OnEnable() {
        base.OnEnable();

        this._jConSkill = (CONSkillJamega)this._myCONSkill;
    }

    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================

    protected override void RangeAttack() {
        base.attackSuccess();

        // Refreshes the shared hit data's power from the current attack power before the
        // projectile carries it.
        this._hitData._attackPower = new sAttackPower(getAttackPower());

        CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.ChacaraArrow, this._shootTsAtk.position);
        ((CONDirectFire)(entityTemp)).shoot(this._targetPos, this._myTeam, this._hitData, ePrefabs.None);

        MGSound._instance.playEff("effect_minion_attackThrow");
    }

	protected override void findSkillTarget(){
		base.findSkillTarget();

		this._mySkillTarget = GameSceneClass._gMGGame._gTeamManager.findSingleTargetNear(this._myOppoTeam, this._mySkillDetectRange, this._myTransform.position, this._attackType);
		if(this._mySkillTarget == null)	return;

		if(this._myTeam == eTeam.Team1){
			// Team1 aims toward base 1 and Team2 toward base 0. The x is the midpoint, so a base
			// at 10 and a target at 4 give 7, while y and z follow the target. Any other team
			// leaves the position as the base call set it.
			this._skillTargetPos = new Vector3((GameSceneClass._gMGGame._gStageManager._baseEn[1]._myTransform.position.x + this._mySkillTarget._myTransform.position.x) * .5f,	this._mySkillTarget._myTransform.position.y,	this._mySkillTarget._myTransform.position.z);
		}
		else if(this._myTeam == eTeam.Team2){
			this._skillTargetPos = new Vector3((GameSceneClass._gMGGame._gStageManager._baseEn[0]._myTransform.position.x + this._mySkillTarget._myTransform.position.x) * .5f,	this._mySkillTarget._myTransform.position.y,	this._mySkillTarget._myTransform.position.z);
		}
	}

	public override void attackAddRange(){
		this._addAtkData.dupeData(this._hitData);
		// Damage rate plus added rate times the level in skill slot 1, both read as percentages,
		// scale the copied physical and magic power.
		this._addAtkData._attackPower = new sAttackPower(this.getAttackPower()._pPower * ((this._jConSkill._addAtkDmgRate * .01f) + (this._jConSkill._addAtckAddRate * .01f) * UserData._myHeroData[_myKind]._skillLv[1]),	getAttackPower()._mPower * ((this._jConSkill._addAtkDmgRate * .01f) + (this._jConSkill._addAtckAddRate * .01f) * UserData._myHeroData[_myKind]._skillLv[1]));

		// Fixes the hit count at 1 instead of taking it from the skill.
		this._addAtkData._hitMaxCount = 1;

		CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.JamegaGrenade, this._shootTsAtk.position);
		((CONHeroGrenade)(entityTemp)).shootWide(this._targetPos, this._myTeam, this._addAtkData, ePrefabs.None, Vector2.zero, new Vector2(this._jConSkill._addAtkExploRange, this._jConSkill._addAtkExploRange));
	}

	protected override bool bAbleToAddAttack(){
		bool bResult = false;

		if(this._myTarget != null){
			bResult = true;
		}

		return bResult;
	}

}
