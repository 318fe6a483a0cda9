/*
 * A ranged NPC that throws a CONCatapuItBomb projectile. The CatapuItFire kind gets the fire-stone
 * prefab; every other kind gets the plain bomb.
 */
using UnityEngine;

public class CONCatapuIt : CONCharacter{

	private ePrefabs eProjectTile;

	public CONCatapuIt(){}

	public override void OnEnable(){
		base.OnEnable();

		this.setStatus(eCharacterStatus.Idle);

		this.NextState();
	}
	protected override void RangeAttack(){
		if (this._myKind.Equals (ePrefabs.CatapuItFire)) {
			this.eProjectTile = ePrefabs.CatapuIt_FireStone;
		} else {
			this.eProjectTile = ePrefabs.CatapuIt_Bomb;
		}
		// Attack power is copied into _hitData on each shot, so any change in power applies to the
		// next throw.
		this._hitData._attackPower = new sAttackPower(this.getAttackPower());
		
		CONEntity entityTemp = GameSceneClass._gMGPool.createObj(this.eProjectTile, this._shootTsAtk.position);
		((CONCatapuItBomb)(entityTemp)).shoot(this._targetPos, this._myTeam, this._hitData, ePrefabs.None);
	}
}
