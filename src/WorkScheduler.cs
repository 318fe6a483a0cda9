/*
 * Delays follow-up hits. runSchedule takes a free WorkUnit from a pool of ten, copies the hit data
 * into it and activates it. Update advances the active units; once a unit's _nextTime has elapsed,
 * it passes that unit's _nextData to CONSkillCC.RunCC and returns the unit to the pool. When all
 * ten units are active, further requests are dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorkScheduler
{
	CONSkillCC _conSkillCC;
	List<WorkUnit> _activeList;
	List<WorkUnit> _deActiveList;

	const int _defaultCnt = 10;

	public WorkScheduler(CONSkillCC inConSkillCC)
	{
		_conSkillCC = inConSkillCC;
		_activeList = new List<WorkUnit>();
		_deActiveList = new List<WorkUnit>();

		for(int i = 0; i < _defaultCnt; i ++)
		{
			_deActiveList.Add(new WorkUnit());
		}
	}

	public void runSchedule(sNextHitData inData)
	{
		if(_deActiveList.Count > 0)
		{
			WorkUnit unit = _deActiveList[0];
			_deActiveList.Remove(unit);

			unit.add(inData);
			_activeList.Add(unit);
		}
	}

	public void Update()
	{
		if(_activeList.Count <= 0)
		{
			return;
		}

		// Stops at the first finished unit after moving it back to the pool. Units after it are
		// not advanced this frame, and other finished units wait for later calls.
		for(int i = 0; i < _activeList.Count; i ++)
		{
			_activeList[i].Update();

			if(_activeList[i].isDone())
			{
				WorkUnit unit = _activeList[i];
				_conSkillCC.RunCC(unit._hitData._nextData);
				_activeList.Remove(unit);
				_deActiveList.Add(unit);

				break;
			}
		}
	}
}

public class WorkUnit
{
	public sNextHitData _hitData;

	bool _bDone;
	float _curTime;

	public WorkUnit()
	{
		_bDone = false;
		_curTime = 0;
	}

	public WorkUnit(sNextHitData indata)
	{
		_bDone = false;
		_curTime = 0;

		_hitData = new sNextHitData(indata);
	}

	/// <summary>
	/// Resets the done flag and timer so a pooled unit can be reused.
	/// </summary>
	public void add(sNextHitData indata)
	{
		_bDone = false;
		_curTime = 0;

		_hitData = new sNextHitData(indata);
	}

	public void Update()
	{
		if(_bDone)
		{
			return;
		}

		// Done is checked before time is added. A _nextTime of 0 finishes on the first Update; 0.5
		// finishes on the first Update after 0.5 seconds have accumulated.
		if(_hitData._nextTime <= _curTime)
		{
			_bDone = true;
		}

		_curTime += Time.deltaTime;
	}

	public bool isDone()
	{
		return _bDone;
	}
}
