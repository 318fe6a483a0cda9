/*
 * A melee hero that picks one opposing hero within its skill detect range as its skill target,
 * aimed at that hero's centre, and plays a melee sound after each base melee call.
 */
using UnityEngine;

public class CONHeroTuteo : CONHero {
    public CONHeroTuteo() { }

    protected override void findSkillTarget() {
        base.findSkillTarget();

        this._mySkillTarget = GameSceneClass._gMGGame._gHeroManager.findOneHero(this._myOppoTeam, this._mySkillDetectRange, this._myTransform.position);
        // If no hero is found, the skill position keeps its old value.
        if (this._mySkillTarget == null) return;
        this._skillTargetPos = this._mySkillTarget.getCenter();
    }

    protected override void MeleeAttack(bool bOnOff) {
        base.MeleeAttack(bOnOff);

        MGSound._instance.playEff("effect_hero_attackMelee3");
	}
}
