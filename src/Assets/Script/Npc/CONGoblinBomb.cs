/*
 * A ranged NPC that mirrors its HP into the shared boss HP every frame. It throws a Minion_Bomb
 * projectile at its target position through the CONCatapuItBomb shoot call.
 */
using UnityEngine;

public class CONGoblinBomb : CONCharacter{

	public CONGoblinBomb(){}

	public override void OnEnable(){
		base.OnEnable();

		this.setStatus(eCharacterStatus.Idle);

		this.NextState();
	}

	//피격처리
	public override void Update(){
		base.Update();

		GamePlayData._bossCurHp = this._myCurHP;
	}

	protected override void RangeAttack(){
		this._hitData._attackPower = new sAttackPower(this.getAttackPower());
		
		CONEntity entityTemp = GameSceneClass._gMGPool.createObj(ePrefabs.Minion_Bomb, this._shootTsAtk.position);
		((CONCatapuItBomb)(entityTemp)).shoot(this._targetPos, this._myTeam, this._hitData, ePrefabs.None);
	}
}
