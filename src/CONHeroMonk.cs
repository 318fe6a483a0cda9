/*
 * A melee hero that faces right on enable and, as its extra melee attack, switches a knock-back
 * area attack on and off. MoveState is a coroutine that steps movement and target searches every
 * frame until status leaves Move, then calls NextState. The skill always targets the hero itself.
 * attackAddMelee(true) spawns the area ahead of the hero and keeps it in _shootEn, and
 * attackAddMelee(false) deactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CONHeroMonk : CONHero {

    /// <summary>
    /// Built once in Awake with a normal hit type and a knock-back distance of 2; only its power
    /// and hit count are set again on each use.
    /// </summary>
    KnockBackData _kbData;
    BaseHitData _addAtkData;

    CONSkillJamega _monkConSKill;

    float _addAtkDmgRate;
    float _addAtckAddRate;
	/// <summary>
	/// The live area attack between an on call and the following off call; null otherwise.
	/// </summary>
	private CONEntity _shootEn;

    //===================================================================================

    public CONHeroMonk() { }

    //===================================================================================

    public override void Awake() {
        base.Awake();

        this._addAtkData = new BaseHitData();
        this._kbData = new KnockBackData();

        this._kbData._hitType = eHitType.Normal;
        this._kbData._knockBackDist = 2f;
        this._kbData._hitMaxCount = 10;
    }
    public override void OnEnable() {
        base.OnEnable();

        this._moveDir = eMoveDir.Right;

        this._monkConSKill = (CONSkillJamega)this._myCONSkill;
    }

    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================
    //===================================================================================

    protected override IEnumerator MoveState() {
		// One setup pass runs before the loop, so speed and direction are set even if status is no
		// longer Move.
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
			
			// Each loop pass takes one frame.
			yield return null;
		}
		
		// Runs once status has changed away from Move.
		this.NextState();
	}

	protected override void findSkillTarget(){
		base.findSkillTarget();

		// The skill always centres on the monk itself.
		this._mySkillTarget = this;

		if(this._mySkillTarget == null)	return;
		this._skillTargetPos = this._mySkillTarget.getCenter();
	}

    protected override void MeleeAttack(bool bOnOff) {
        base.MeleeAttack(bOnOff);

        // Set after the base call, so later targeting is limited to ground units.
        this._myTargetLv = eTargetLevel.GroundOnly;

        MGSound._instance.playEff("effect_hero_attackMelee3");
    }

    //===================================================================================
	public override void attackAddMelee(bool bOnOff) {
		base.attackAddMelee(bOnOff);

		if (bOnOff) {
			// Uses the Monk's stored skill level. For example, power 50, dmgRate 100, addRate 20
			// and level 2 give 50 × 1.4 = 70.
			this._kbData._attackPower = new sAttackPower(this.getAttackPower()._pPower * ((this._monkConSKill._addAtkDmgRate * .01f) + (this._monkConSKill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Monk]._skillLv[1]), getAttackPower()._mPower * ((this._monkConSKill._addAtkDmgRate * .01f) + (this._monkConSKill._addAtckAddRate * .01f) * UserData._myHeroData[ePrefabs.Monk]._skillLv[1]));
			this._kbData._hitMaxCount = 10;//몬스터 수 어림잡아 이 값으로
			float posX = 0;
			// A localScale.x of exactly 1 places the area a full blast range to the right; any
			// other value places it to the left. Centre x 3 with range 4 gives 7 or -1.
			if (this._myTransform.localScale.x == 1) {
				posX = this.getCenter().x + this._monkConSKill._addAtkExploRange * 1;
			} 
			else {
				posX = this.getCenter().x - this._monkConSKill._addAtkExploRange * 1;
			}

			this._shootEn = GameSceneClass._gMGPool.createObj (ePrefabs.WideAreaAtk, new Vector3 (posX, this.getCenter().y, this._myTransform.position.z));
			((CONWAatk)(this._shootEn)).shootWide(this._targetPos, this._myTeam, this._kbData, ePrefabs.None, Vector2.zero, new Vector2(this._monkConSKill._addAtkExploRange, this._monkConSKill._addAtkExploRange));
		}
		else {
			// Relies on an earlier on call having set _shootEn; the area is deactivated and the
			// reference dropped.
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
