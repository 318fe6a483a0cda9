/*
 * A melee NPC that clears its target in Awake and resets to Idle before NextState on every enable.
 * Each melee call widens its target level to All and plays a quieter sound.
 */
using UnityEngine;

public class CONDragon : CONCharacter{

	public CONDragon(){}

	public override void Awake(){
		base.Awake();

		this._myTarget = null;
	}
	public override void OnEnable(){
		base.OnEnable();

		this.setStatus(eCharacterStatus.Idle);

		this.NextState();
	}

	protected override void MeleeAttack(bool bOnOff) {
        base.MeleeAttack(bOnOff);

        this._myTargetLv = eTargetLevel.All;

        MGSound._instance.playEff("effect_minion_attackMelee", 0.4f);
    }
}
