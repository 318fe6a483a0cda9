/*
 * Tower character that knocks enemies back with a pooled wide-area attack placed at its target 0.1
 * seconds after a wind effect. Knock-back distance is chosen once in Awake from the tower's kind.
 * Attack power and hit count are refreshed on each attack.
 */
using UnityEngine;
using System.Collections;

public class CONGreenWind : CONCharacter
{
	KnockBackData _kbData;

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
		_kbData = new KnockBackData();
		_kbData._hitType = eHitType.KnockBack;

		// Kinds 1 to 3 push 5, 7.5 and 10 units. _myKind must already be set when Awake runs,
		// since the distance is fixed here and never re-read.
		if(_myKind.Equals(ePrefabs.GreenWind1))
		{
			_kbData._knockBackDist = 5f;
		}
		else if(_myKind.Equals(ePrefabs.GreenWind2))
		{
			_kbData._knockBackDist = 7.5f;
		}
		else if(_myKind.Equals(ePrefabs.GreenWind3))
		{
			_kbData._knockBackDist = 10f;
		}

		_kbData._nextData._nextType = eNextHit.None;
	}

	protected override void RangeAttack()
	{
		_kbData._attackPower = new sAttackPower(getAttackPower());
		_kbData._hitMaxCount = _hitData._hitMaxCount;

		Global.playParticle(ePrefabs.Fx_GreenWind, _targetPos);

		// Started by name, so the method must stay named windShot.
		StartCoroutine("windShot");
	}

	IEnumerator windShot()
	{
		yield return new WaitForSeconds(0.1f);
		CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _targetPos);

		((CONWAatk)arrEn).shoot(
            _targetPos, 
            _myTeam, 
            _kbData, 
            ePrefabs.None);
	}
}
