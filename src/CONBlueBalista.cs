/*
 * Ranged tower character that fires an ice projectile carrying slow hit data. RangeAttack fires
 * one cannon unless a multi-shot volley is still running. shotOneCannon sets the per-kind target
 * count and slow time, refreshes attack power, spawns a pooled CONThrowingBomb and launches it.
 * multiShot picks up to maxTargetCount random opponents within detect range and shoots each one
 * 0.2 seconds apart, keeping bShotDone false for the whole volley.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CONBlueBalista : CONCharacter
{
	SlowHitData _shData;
	float cannonPower;
	List<CONEntity> _atkRndTargetList;
	/// <summary>
	/// Cleared while multiShot runs, so RangeAttack skips its single shot during a volley.
	/// </summary>
	bool bShotDone = true;
	int maxTargetCount = 3;
	ePrefabs eProjectTile;

	public override void Awake()
	{
		base.Awake();

		createHitData();
		_atkRndTargetList = new List<CONEntity>();
	}

	void createHitData()
	{
		_shData = new SlowHitData();
		_shData._hitType = eHitType.Slow;
		_shData._hitColor = eHitColor.Blue;
		_shData._slowTime = 1.5f;
		_shData._slowVelRate = -0.3f;
		_shData._nextData._nextType = eNextHit.None;
	}

	public override void OnEnable()
	{
		base.OnEnable();

		setStatus(eCharacterStatus.Idle);
		NextState();
	}

	protected override void RangeAttack()
	{
		// 멀티샷일 경우만 해단
		if(!bShotDone)
		{
			return;
		}

		shotOneCannon(null);
	}

	void shotOneCannon(CONEntity tmpTargetEn)
	{
		eProjectTile = ePrefabs.Tower_IceStone1;

		// The kind sets volley size and slow length. Kind 2, for example, gives 2 targets and a 4
		// second slow; any other kind keeps the previous values.
		if(_myKind.Equals(ePrefabs.BlueBalista1))
		{
			maxTargetCount = 1;
			_shData._slowTime = 3f;
		}
		else if(_myKind.Equals(ePrefabs.BlueBalista2))
		{
			maxTargetCount = 2;
			_shData._slowTime = 4f;
		}
		else if(_myKind.Equals(ePrefabs.BlueBalista3))
		{
			maxTargetCount = 3;
			_shData._slowTime = 5f;
		}

		_shData._attackPower = new sAttackPower(getAttackPower());
		_shData._hitMaxCount = _hitData._hitMaxCount;

		CONEntity bullet = GameSceneClass._gMGPool.createObj(eProjectTile, _shootTsAtk.position);
		var tmpPos = _myTransform.position;

		// Launch power depends on the tower's height: above y 3 it is 10, otherwise 6.
		if(tmpPos.y > 3f)
		{
			cannonPower = 10f;
		}
		else
		{
			cannonPower = 6f;
		}

		// With null, as RangeAttack passes, the shot goes to the _targetPos already set. A given
		// target replaces it with that target's center at the tower's own z.
		if (tmpTargetEn != null)
		{
			_targetPos = new Vector3(tmpTargetEn.getCenter().x, tmpTargetEn.getCenter().y, _myTransform.position.z);
		}

		((CONThrowingBomb)bullet).shootByTower(_targetPos, _myTeam, _shData, ePrefabs.None, cannonPower, ePrefabs.Fx_IceBlast);
	}

	IEnumerator multiShot()
	{
		bool bDone = false;
		int idx = 0;

		bShotDone = false;
		GameSceneClass._gMGGame._gTeamManager.findMultiRndTarget(_myOppoTeam, _detectRange, _myTransform.position, maxTargetCount, _atkRndTargetList);

		// With no targets, the loop is skipped and bShotDone is restored one frame later.
		if(_atkRndTargetList.Count <= 0)
		{
			bDone = true;
			yield return null;
		}

		while(!bDone)
		{
			shotOneCannon(_atkRndTargetList[idx]);
		
			idx ++;

			// With 3 targets, idx reaches 3 after the third shot, so the loop ends after that
			// shot's wait.
			if(idx > _atkRndTargetList.Count - 1)
			{
				bDone = true;
			}

			yield return new WaitForSeconds(0.2f);
		}

		bShotDone = true;
	}
}
