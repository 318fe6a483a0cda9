/*
 * Implements a hero whose basic attack is an area blast at its target's center, and whose skill
 * aims at the nearest foe's center. Its grenade extra attack is allowed only while a current
 * target exists. Awake builds reusable extra-attack hit data, and OnEnable caches the skill as
 * CONSkillRangus for attackAddRange's rates and blast size.
 */
using UnityEngine;

public class CONHeroRangus : CONHero{

    private Vector3 _shootPos;

    BaseHitData _addAtkData;

    CONSkillRangus _rConSkill;

    //===================================================================================

    public CONHeroRangus() { }

    //===================================================================================

    public override void Awake() {
        base.Awake();

        _addAtkData = new BaseHitData();
    }
    public override void OnEnable() {
        base.OnEnable();

        _rConSkill = (CONSkillRangus)this._myCONSkill;
    }
    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================

    protected override void RangeAttack() {
        base.attackSuccess();

        this._hitData._attackPower = new sAttackPower(this.getAttackPower());
        // With no live target, the blast falls on the stored _targetPos. Otherwise it follows the
        // target's current center.
        if(this._myTarget == null) this._shootPos = this._targetPos;
        else                       this._shootPos = this._myTarget.getCenter();

        // The pooled area attack spawns directly at the impact point, not at a muzzle, and is shot
        // at that same point.
        CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, this._shootPos);
        ((CONWAatk)(entityTemp)).shoot(this._shootPos, this._myTeam, this._hitData, ePrefabs.Fx_Boom);

        MGSound._instance.playEff("effect_hero_attackRifle");
    }

    protected override void findSkillTarget() {
        base.findSkillTarget();

        this._mySkillTarget = GameSceneClass._gMGGame._gTeamManager.findSingleTargetNear(this._myOppoTeam, this._mySkillDetectRange, this._myTransform.position, this._attackType);
        if (this._mySkillTarget == null) return;
        this._skillTargetPos = this._mySkillTarget.getCenter();
    }

    public override void attackAddRange(){
        this._addAtkData.dupeData(this._hitData);
        // Scales both powers by the percentage base rate plus the per-level rate times skill level
        // one, e.g. 50 + 20 × 2 gives 0.9 times.
        this._addAtkData._attackPower = new sAttackPower(this.getAttackPower()._pPower * ((this._rConSkill._addAtkDmgRate * .01f) + (this._rConSkill._addAtckAddRate * .01f) * UserData._myHeroData[_myKind]._skillLv[1]), getAttackPower()._mPower * ((this._rConSkill._addAtkDmgRate * .01f) + (this._rConSkill._addAtckAddRate * .01f) * UserData._myHeroData[_myKind]._skillLv[1]));

        this._addAtkData._hitMaxCount = 1;

        // Unlike the basic attack, the grenade leaves from _shootTsAdd and uses _addAtkExploRange
        // for both explosion axes.
        CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.RangusGrenade, this._shootTsAdd.position);
        ((CONHeroGrenade)(entityTemp)).shootWide(this._targetPos, this._myTeam, this._addAtkData, ePrefabs.None, Vector2.zero, new Vector2(this._rConSkill._addAtkExploRange, this._rConSkill._addAtkExploRange));
    }

    protected override bool bAbleToAddAttack() {
        bool bResult = false;

        if (this._myTarget != null) {
            bResult = true;
        }

        return bResult;
    }

    
}
