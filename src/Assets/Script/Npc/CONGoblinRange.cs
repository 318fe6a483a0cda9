/*
 * A ranged goblin that picks its projectile from its own kind. The axe kind spins its projectile
 * with rotateShoot, the dagger and spear kinds fire a straight CONDirectFire shot, and any other
 * kind fires nothing.
 */
using UnityEngine;

public class CONGoblinRange : CONCharacter{

	/// <summary>
	/// Holds the last projectile prefab chosen; it is set only inside a matching branch.
	/// </summary>
	private ePrefabs eProjectTile;

	public CONGoblinRange(){}

	public override void OnEnable(){
		base.OnEnable();

		this.setStatus(eCharacterStatus.Idle);

		this.NextState();
	}

	protected override void RangeAttack(){
		// Power is set before the kind check, so it is updated even when no projectile is spawned.
		this._hitData._attackPower = new sAttackPower(this.getAttackPower());

		// Only the axe uses rotateShoot; the dagger and spear branches differ only in their
		// prefab.
		if ( this._myKind.Equals (ePrefabs.GoblinAxe) ) {
			this.eProjectTile = ePrefabs.Goblin_RangeAxe;
			
			CONEntity entityTemp = GameSceneClass._gMGPool.createObj(this.eProjectTile, this._shootTsAtk.position);
			((CONDirectFire)(entityTemp)).rotateShoot(this._targetPos, this._myTeam, this._hitData, ePrefabs.None);
		}
		else if(this._myKind.Equals(ePrefabs.GoblinDagger)) {
			this.eProjectTile = ePrefabs.Goblin_RangeDagger;
			
			CONEntity entityTemp = GameSceneClass._gMGPool.createObj(this.eProjectTile, this._shootTsAtk.position);
			((CONDirectFire)(entityTemp)).shoot(this._targetPos, this._myTeam, this._hitData, ePrefabs.None);
		}
		else if(this._myKind.Equals(ePrefabs.GoblinSpear)) {
			this.eProjectTile = ePrefabs.Goblin_RangeSpear;
			
			CONEntity entityTemp = GameSceneClass._gMGPool.createObj(this.eProjectTile, this._shootTsAtk.position);
			((CONDirectFire)(entityTemp)).shoot(this._targetPos, this._myTeam, this._hitData, ePrefabs.None);
		}
	}
}
