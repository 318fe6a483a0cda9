/*
 * A melee hero that faces right on enable, aims its skill at itself, and as its extra melee attack
 * holds a wide area in front of itself between an on call and an off call. MoveState repeats
 * movement and target searches once per frame while status stays Move, then calls NextState. The
 * extra area copies _hitData and scales power by the Warrior's stored skill level, reading rates
 * and range from the skill cached as CONSkillIonmask in OnEnable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CONHeroWarrior : CONHero {

    BaseHitData _addAtkData;

    CONSkillIonmask _imConSKill;

	/// <summary>
	/// Area attack from the last on call, dropped by the off call.
	/// </summary>
	private CONEntity _shootEn;

	//===================================================================================

	public CONHeroWarrior() { }

	//===================================================================================

	public override void Awake() {
		base.Awake();

		this._addAtkData = new BaseHitData();
	}
	public override void OnEnable() {
		base.OnEnable();

		this._moveDir = eMoveDir.Right;

		this._imConSKill = (CONSkillIonmask)this._myCONSkill;
	}

	//===================================================================================
	//===================================================================================
	//===================================================================================
	//===================================================================================
	//===================================================================================

	protected override IEnumerator MoveState() {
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

		// The skill always centres on the warrior itself.
		this._mySkillTarget = this;

		if(this._mySkillTarget == null)	return;
		this._skillTargetPos = this._mySkillTarget.getCenter();
	}

	protected override void MeleeAttack(bool bOnOff) {
		base.MeleeAttack(bOnOff);

		// Ground-only targeting takes effect after the base melee call.
		this._myTargetLv = eTargetLevel.GroundOnly;

		MGSound._instance.playEff("effect_wood1");
	}

	//===================================================================================
	public override void attackAddMelee(bool bOnOff) {
		base.attackAddMelee(bOnOff);

		if (bOnOff) {
			this._addAtkData.dupeData (this._hitData);
			// For example, power 200, dmgRate 30, addRate 10 and level 2 give 200 × 0.5 = 100.
			this._addAtkData._attackPower = new sAttackPower(this.getAttackPower()._pPower * ((this._imConSKill._addAtkDmgRate * .01f) + (this._imConSKill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Warrior]._skillLv[1]), getAttackPower()._mPower * ((this._imConSKill._addAtkDmgRate * .01f) + (this._imConSKill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Warrior]._skillLv[1]));
			this._addAtkData._hitMaxCount = 100;//몬스터 수 어림잡아 이 값으로

			float posX = 0;
			// A localScale.x of exactly 1 places the area half the blast range right of centre;
			// any other value places it to the left. Centre 5 with range 8 gives 9 or 1.
			if (this._myTransform.localScale.x == 1) {
				posX = this.getCenter().x + this._imConSKill._addAtkExploRange * .5f;
			} 
			else {
				posX = this.getCenter().x - this._imConSKill._addAtkExploRange * .5f;
			}
				
			this._shootEn = GameSceneClass._gMGPool.createObj (ePrefabs.WideAreaAtk, new Vector3 (posX, this.getCenter().y, this._myTransform.position.z));
			((CONWAatk)(this._shootEn)).shootWide(this._targetPos, this._myTeam, this._addAtkData, ePrefabs.None, Vector2.zero, new Vector2(this._imConSKill._addAtkExploRange, this._imConSKill._addAtkExploRange));
		}
		else {
			// Relies on the on call having set _shootEn; the area is turned off and the reference
			// cleared.
			this._shootEn.setActive (false);
			this._shootEn = null;
		}
	}

	/// <summary>
	/// True only while a current target exists.
	/// </summary>
	protected override bool bAbleToAddAttack() {
		bool bResult = false;

		if (this._myTarget != null) {
			bResult = true;
		}

		return bResult;
	}


}
