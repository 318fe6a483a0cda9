/*
 * Ionmask hero: its melee hits play a wood sound, its skill aims at a low-HP opponent in range,
 * and its additional attack drops a thunder area strike on the current target. Awake creates one
 * reusable hit-data object, and OnEnable stores the hero's skill as the Ionmask skill type.
 * attackAddRange needs both, and it runs only when bAbleToAddAttack finds a target.
 */
using UnityEngine;

public class CONHeroIonmask : CONHero {

    /// <summary>
    /// Created once in Awake and overwritten on every additional attack, so each strike starts from
    /// a fresh copy of the base hit data.
    /// </summary>
    BaseHitData _addAtkData;

    CONSkillIonmask _imConSKill;

    //===================================================================================

    public CONHeroIonmask() { }

    //===================================================================================
    public override void Awake() {
        base.Awake();

        _addAtkData = new BaseHitData();
    }
    public override void OnEnable() {
        base.OnEnable();

        // The cast throws if the assigned skill is not a CONSkillIonmask; this stored reference
        // supplies the additional attack's rates, hit count and explosion range.
        _imConSKill = (CONSkillIonmask)this._myCONSkill;
    }

    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================

    protected override void findSkillTarget() {
        base.findSkillTarget();

        _mySkillTarget = GameSceneClass._gMGGame._gHeroManager.findSingleTargetNearHeroLowHP(_myOppoTeam, this._mySkillDetectRange, this._myTransform.position);
        if (this._mySkillTarget == null) return;

        this._skillTargetPos = this._mySkillTarget.getCenter();
    }

    protected override void MeleeAttack(bool bOnOff) {
        base.MeleeAttack(bOnOff);

        MGSound._instance.playEff("effect_wood1");
    }
    //===================================================================================
    public override void attackAddRange() {
        if (this._myTarget != null) {
            this._targetPos = new Vector3(this._myTarget.getCenter().x, this._myTarget.getCenter().y, this._myTransform.position.z);
        }

        this._addAtkData.dupeData(this._hitData);
        // Both physical and magic power are scaled by (damage rate + added rate × level in skill
        // slot 1) percent; for example, rates 50 and 10 at level 3 give 0.5 + 0.3 = 0.8 of the
        // current power.
        this._addAtkData._attackPower = new sAttackPower(this.getAttackPower()._pPower * ((this._imConSKill._addAtkDmgRate * .01f) + (this._imConSKill._addAtckAddRate * .01f) * UserData._myHeroData[_myKind]._skillLv[1]), getAttackPower()._mPower * ((this._imConSKill._addAtkDmgRate * .01f) + (this._imConSKill._addAtckAddRate * .01f) * UserData._myHeroData[_myKind]._skillLv[1]));

        this._addAtkData._hitMaxCount = this._imConSKill._addAtkCount;

        CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, this._targetPos);
        ((CONWAatk)(entityTemp)).shootWide(this._targetPos, this._myTeam, this._addAtkData, ePrefabs.Fx_Thunder, Vector2.zero, new Vector2(this._imConSKill._addAtkExploRange, this._imConSKill._addAtkExploRange));
    }

    protected override bool bAbleToAddAttack() {
        bool bResult = false;

        if (this._myTarget != null) {
            bResult = true;
        }

        return bResult;
    }


    
}
