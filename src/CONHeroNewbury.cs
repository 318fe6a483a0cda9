/*
 * An archer hero whose normal attack fires a spread of NewburyArrow projectiles, one per point of
 * its hit count. Its extra attack is a separate volley sized by the skill's arrow count. The skill
 * target is one opposing hero within the skill component's detect range. Awake allocates two
 * hit-data buffers so neither volley alters _hitData, and OnEnable caches the skill as
 * CONSkillNewbury and widens the hero's own skill detect range.
 */
using UnityEngine;

public class CONHeroNewbury : CONHero {
    
    /// <summary>
    /// Copy of _hitData used for normal shots, so its hit count can be forced to 1 while _hitData
    /// keeps the volley size.
    /// </summary>
    BaseHitData _dupedHitData;

    BaseHitData _addAtkData;

    CONSkillNewbury _nbCOnSkill;

    //===================================================================================

    public CONHeroNewbury() { }

    //===================================================================================

    public override void Awake() {
        base.Awake();

        this._dupedHitData = new BaseHitData();
        this._addAtkData = new BaseHitData();
    }
    public override void OnEnable() {
        base.OnEnable();

        this._nbCOnSkill = (CONSkillNewbury)this._myCONSkill;

        this._mySkillDetectRange = 12f;//특수스킬이 발동할때 거리가 꽤 떨어져 있는 위치까지 가서 쏨.
    }

    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================

    protected override void RangeAttack() {
        base.attackSuccess();

        this._dupedHitData.dupeData(this._hitData);

        this._dupedHitData._attackPower = new sAttackPower(this.getAttackPower());

        this._dupedHitData._hitMaxCount = 1;//처음에는 1개만 발사
        // The loop bound is the original hit count, and arrows land 1 unit apart on x: a count of
        // 3 aims at x, x+1 and x+2. A count of 0 fires nothing but still plays the sound.
        for (int i = 0; i < this._hitData._hitMaxCount; i++) {
            CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.NewburyArrow, this._shootTsAtk.position);
            ((CONArrow)(entityTemp)).shoot(new Vector3(this._targetPos.x + i, this._targetPos.y, this._targetPos.z), this._myTeam, this._dupedHitData, ePrefabs.None);
        }
        MGSound._instance.playEff("effect_hero_attackBow");
    }

	protected override void findSkillTarget(){
		base.findSkillTarget();

		// Uses the skill component's detect range, not the _mySkillDetectRange set in OnEnable.
		this._mySkillTarget = GameSceneClass._gMGGame._gHeroManager.findOneHero(this._myOppoTeam, this._myCONSkill._skillDetectRange, this._myTransform.position);
		if(this._mySkillTarget == null)	return;
		this._skillTargetPos = this._mySkillTarget.getCenter();
	}

	public override void attackAddRange(){
		this._addAtkData.dupeData(this._hitData);
		// Same scaled power as the other heroes' extra attacks: dmgRate% plus addRate% times the
		// skill level.
		this._addAtkData._attackPower = new sAttackPower(this.getAttackPower()._pPower * ((this._nbCOnSkill._addAtkDmgRate * .01f) + (this._nbCOnSkill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Archer]._skillLv[1]),	getAttackPower()._mPower * ((this._nbCOnSkill._addAtkDmgRate * .01f) + (this._nbCOnSkill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Archer]._skillLv[1]));

		this._addAtkData._hitMaxCount = 1;

		// Volley size comes from _arrowCnt. Every arrow gets the same _addAtkData object and the
		// same 1-unit x spacing as the normal shot.
		for(int i = 0; i < this._nbCOnSkill._arrowCnt; i++){
			CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.NewburyArrow, this._shootTsAtk.position);
			((CONArrow)(entityTemp)).shoot(new Vector3(this._targetPos.x + i, this._targetPos.y, this._targetPos.z), this._myTeam, this._addAtkData, ePrefabs.None);
		}
	}

	protected override bool bAbleToAddAttack(){
		bool bResult = false;

		if(this._myTarget != null){
			bResult = true;
		}

		return bResult;
	}

    
}
