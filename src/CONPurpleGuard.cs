/*
 * Tower character whose ranged attack drops a pooled wide-area attack on its target at once. The
 * attack applies a purple damage-over-time effect for 3.5 seconds with no follow-up hit. The hit
 * data is built in Awake; each attack refreshes only attack power and max hit count.
 */
using UnityEngine;

public class CONPurpleGuard : CONCharacter
{
	DotHitData _dhData;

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
		_dhData = new DotHitData();
		_dhData._hitType = eHitType.Dot;
		_dhData._hitColor = eHitColor.Purple;
		_dhData._dotDurTime = 3.5f;
		_dhData._nextData._nextType = eNextHit.None;
	}

	protected override void RangeAttack()
	{
		// Reassigned on every attack, so stat changes since the last shot apply.
		_dhData._attackPower = new sAttackPower(getAttackPower());
		_dhData._hitMaxCount = _hitData._hitMaxCount;

		CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _targetPos);

		((CONWAatk)arrEn).shoot
            (_targetPos, 
                _myTeam, 
                    _dhData,
                        ePrefabs.Fx_PurpleGuard);
	}
}
