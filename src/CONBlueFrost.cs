/*
 * Tower character whose ranged attack plays a frost effect at the target and, 0.28 seconds later,
 * drops a pooled wide-area attack there that slows for 1.5 seconds. The slow data is built once in
 * Awake, and each attack refreshes only its attack power and hit count.
 */
using UnityEngine;
using System.Collections;

public class CONBlueFrost : CONCharacter
{
	SlowHitData _shData;

	public override void Awake()
	{
		base.Awake();

		createHitData();
	}

	public override void OnEnable()
	{
		base.OnEnable();

		setStatus(eCharacterStatus.Idle);
		NextState();
	}

	void createHitData()
	{
		_shData = new SlowHitData();
		_shData._hitType = eHitType.Slow;
		_shData._hitColor = eHitColor.Blue;
		_shData._slowTime = 1.5f;
		_shData._slowVelRate = -0.5f;
		_shData._nextData._nextType = eNextHit.None;
	}

	protected override void RangeAttack()
	{
		_shData._attackPower = new sAttackPower(getAttackPower());
		_shData._hitMaxCount = _hitData._hitMaxCount;

		Global.playParticle(ePrefabs.Fx_BlueFrost, _targetPos);

		// Started by name, so the coroutine method must stay named frostShot.
		StartCoroutine("frostShot");
	}

	IEnumerator frostShot()
	{
		// _targetPos is read after this wait, so a target change during the delay moves where the
		// hit lands.
		yield return new WaitForSeconds(0.28f);
		CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _targetPos);

		((CONWAatk)arrEn).shoot
            (_targetPos, 
                _myTeam, 
                    _shData,
                        ePrefabs.Fx_IceBlast);
	}
}
