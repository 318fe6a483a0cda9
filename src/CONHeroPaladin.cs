/*
 * A melee hero that faces right on enable and, as its extra melee attack, holds a wide area attack
 * in front of itself between an on call and an off call. MoveState is a per-frame coroutine that
 * moves and searches for targets until status leaves Move, then calls NextState. The skill target
 * is the nearest opposing unit of its attack type. The extra area copies _hitData, forces a normal
 * hit type and scales power by the Paladin skill level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CONHeroPaladin : CONHero {

    BaseHitData _addAtkData;

    /// <summary>
    /// Cached in OnEnable; attackAddMelee reads its damage rates and blast range.
    /// </summary>
    CONSkillPaladin _pldnConSKill;

	/// <summary>
	/// Area attack spawned by the last on call and cleared by the off call.
	/// </summary>
	private CONEntity _shootEn;

	//===================================================================================

	public CONHeroPaladin() { }

	//===================================================================================

	public override void Awake() {
		base.Awake();

		this._addAtkData = new BaseHitData();
	}
	public override void OnEnable() {
		base.OnEnable();

		this._pldnConSKill = (CONSkillPaladin)this._myCONSkill;
		this._moveDir = eMoveDir.Right;
	}

	//===================================================================================
	//===================================================================================
	//===================================================================================
	//===================================================================================
	//===================================================================================

	protected override IEnumerator MoveState() {
		// One setup pass runs before the loop, then the same steps plus movement repeat each
		// frame.
		checkDeath();

		setMoveSpeedByDir();

		checkCurMoveDir();

		while(this.getStatus() == eCharacterStatus.Move) {
			checkDeath();

			setMoveSpeedByDir();
			
			moveDirection();
			
			checkCurMoveDir();

			this.startSearchCR();
			
			this.startNearTargetSearch();
			
			yield return null;
		}
		
		this.NextState();
	}

	protected override void findSkillTarget(){
		base.findSkillTarget();

		this._mySkillTarget = GameSceneClass._gMGGame._gTeamManager.findSingleTargetNear(this._myOppoTeam, this._mySkillDetectRange, this._myTransform.position, this._attackType);
		if(this._mySkillTarget == null)	return;
		this._skillTargetPos = this._mySkillTarget.getCenter();
	}

	protected override void MeleeAttack(bool bOnOff) {
		base.MeleeAttack(bOnOff);

		// Ground-only targeting takes effect after this base call.
		this._myTargetLv = eTargetLevel.GroundOnly;

		MGSound._instance.playEff("effect_wood1");
    }

    //===================================================================================

	public override void attackAddMelee(bool bOnOff) {
		base.attackAddMelee(bOnOff);

		if (bOnOff) {
			this._addAtkData.dupeData (this._hitData);
			// Replaces whatever hit type was copied from _hitData.
			this._addAtkData._hitType = eHitType.Normal;
			this._addAtkData._attackPower = new sAttackPower(this.getAttackPower()._pPower * ((this._pldnConSKill._addAtkDmgRate * .01f) + (this._pldnConSKill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Paladin]._skillLv[1]), getAttackPower()._mPower * ((this._pldnConSKill._addAtkDmgRate * .01f) + (this._pldnConSKill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Paladin]._skillLv[1]));
			this._addAtkData._hitMaxCount = 100;//몬스터 수 어림잡아 이 값으로
			float posX = 0;
			// A localScale.x of exactly 1 means facing right. The area centre sits half the blast
			// range ahead, so centre x 4 with range 6 gives 7 facing right or 1 otherwise.
			if (this._myTransform.localScale.x == 1) {
				posX = this.getCenter().x + this._pldnConSKill._addAtkExploRange * .5f;
			} 
			else {
				posX = this.getCenter().x - this._pldnConSKill._addAtkExploRange * .5f;
			}

			this._shootEn = GameSceneClass._gMGPool.createObj (ePrefabs.WideAreaAtk, new Vector3 (posX, this.getCenter().y, this._myTransform.position.z));
			((CONWAatk)(this._shootEn)).shootWide(this._targetPos, this._myTeam, this._addAtkData, ePrefabs.None, Vector2.zero, new Vector2(this._pldnConSKill._addAtkExploRange, this._pldnConSKill._addAtkExploRange));
		}
		else {
			// Expects the on call to have set _shootEn; the area is deactivated and the reference
			// dropped.
			this._shootEn.setActive (false);
			this._shootEn = null;
		}
	}

    protected override bool bAbleToAddAttack() {
        bool bResult = false;

        if (this._myTarget != null) {
            bResult = true;
        }

        return bResult;
    }



}
