/*
 * A melee NPC that publishes its current HP as the boss HP each frame and sets its target level to
 * All after every base melee call.
 */
using UnityEngine;

public class CONDragonRed : CONCharacter{

	public CONDragonRed(){}

	public override void Awake(){
		base.Awake();

		this._myTarget = null;
	}
	public override void OnEnable(){
		base.OnEnable();

		// Status is reset to Idle before NextState on every enable.
		this.setStatus(eCharacterStatus.Idle);

		this.NextState();
	}

	//피격처리
	public override void Update(){
		base.Update();

		GamePlayData._bossCurHp = this._myCurHP;
	}

	protected override void MeleeAttack(bool bOnOff) {
        base.MeleeAttack(bOnOff);

        this._myTargetLv = eTargetLevel.All;

        MGSound._instance.playEff("effect_minion_attackMelee", 0.4f);
    }
}
