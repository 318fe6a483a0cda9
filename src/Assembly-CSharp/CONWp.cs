/*
 * Runs a collectible point as a state machine whose states are private coroutines named after
 * eWpState values. NextState looks up the method named by _wpState and starts it; each state loops
 * while _wpState is unchanged, then calls NextState. On enable it appears, flies in or rises,
 * hovers, then flies along a curve to the screen icon and adds one point to Team1, unless its
 * lifetime runs out first. Tapping or any auto-mana setting starts the flight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using Stores;
using UnityEngine;

public class CONWp : CONEntity
{
	/// <summary>
	/// Counts down in Update in every state; reaching zero deactivates the point.
	/// </summary>
	private float _lifeTime;

	/// <summary>
	/// Left and right bounds, 10 units either side of the camera x.
	/// </summary>
	private float _minX;

	private float _maxX;

	private bool _bInitCol;

	/// <summary>
	/// One second: the flight length.
	/// </summary>
	private const float _delayTimeStd = 1f;

	/// <summary>
	/// Runs from 1 down during MoveToGauge; reset only in OnEnable.
	/// </summary>
	private float _delayTime;

	private eWpState _wpState;

	private Vector3 _startPos;

	/// <summary>
	/// Control point of the quadratic curve.
	/// </summary>
	private Vector3 _bezierPos;

	private Vector3 _tragetPos;

	public Transform _spriteTs;

	public Animation _myAnim;

	public override void Awake()
	{
		base.Awake();
		// Parented under the sprite so the touch area follows the bobbing.
		_touchColliderObj.transform.SetParent(_spriteTs);
	}

	/// <summary>
	/// Sets the bounds and 5-second lifetime; if outside them it switches to RunIntoScreen, which
	/// ends the current state loop so NextState starts the fly-in.
	/// </summary>
	public void setTimer()
	{
		_minX = GameSceneClass._gMainCamTs.position.x - 10f;
		_maxX = GameSceneClass._gMainCamTs.position.x + 10f;
		_lifeTime = 5f;
		if (_myTransform.position.x < _minX || _myTransform.position.x > _maxX)
		{
			_wpState = eWpState.RunIntoScreen;
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		_delayTime = 1f;
		_wpState = eWpState.None;
		// Starts at None, which begins the chain.
		NextState();
	}

	private IEnumerator None()
	{
		// Waits a frame before reading position and camera.
		yield return null;
		GameSceneClass._gMGPool.createObj(ePrefabs.Fx_WonderstoneSpawn, _myTransform.position);
		_minX = GameSceneClass._gMainCamTs.position.x - 10f;
		_maxX = GameSceneClass._gMainCamTs.position.x + 10f;
		_lifeTime = 5f;
		// Off-screen points fly in first; others rise in place.
		if (_myTransform.position.x < _minX || _myTransform.position.x > _maxX)
		{
			_wpState = eWpState.RunIntoScreen;
		}
		else
		{
			_wpState = eWpState.MoveToSky;
		}
		yield return null;
		NextState();
	}

	private IEnumerator StayInSky()
	{
		// Hovers on a sine wave around the starting sprite height, with amplitude 0.8 to 1.6.
		float theta = 0f;
		float startY = _spriteTs.localPosition.y;
		float rate = UnityEngine.Random.Range(0.8f, 1.6f);
		int speedRate = UnityEngine.Random.Range(1, 2);
		float angle = 0f;
		while (_wpState == eWpState.StayInSky)
		{
			theta += Time.deltaTime * (float)speedRate;
			// Converts theta to degrees, using 3.14 for pi.
			angle = theta / 3.14f * 180f;
			_spriteTs.localPosition = new Vector3(_spriteTs.localPosition.x, startY + Trigonometric.getSin(angle) * rate, _spriteTs.localPosition.z);
			// Any auto-mana setting collects the point without a tap.
			if (GameSceneClass._gMGGame._gStageManager._itemAutoMana || UserData._autoManaCnt > 0 || UserData._autoManaInfinite == 1)
			{
				// Adds a second to the remaining lifetime before the flight starts.
				_lifeTime += 1f;
				_wpState = eWpState.MoveToGauge;
			}
			yield return null;
		}
		NextState();
	}

	private IEnumerator MoveToSky()
	{
		// Rises until the clip stops, then hovers.
		_myAnim.Play("WonderPoint_Up");
		while (_wpState == eWpState.MoveToSky)
		{
			if (!_myAnim.isPlaying)
			{
				_wpState = eWpState.StayInSky;
			}
			yield return null;
		}
		_myAnim.Stop();
		NextState();
	}

	private IEnumerator RunIntoScreen()
	{
		// Aims between 4 and 2 units left of the second base entity's x.
		Vector3 upTeamPos = GameSceneClass._gMGGame._gStageManager._baseEn[1]._myTransform.position;
		float targetXpos = UnityEngine.Random.Range(upTeamPos.x - 4f, GameSceneClass._gMGGame._gStageManager._baseEn[1]._myTransform.position.x - 2f);
		float xVel = targetXpos - _myTransform.position.x * 2f;
		_myVelocity = new Vector3(xVel, Global.getYvel(targetXpos, _myTransform.position.x, xVel), 0f);
		while (_wpState == eWpState.RunIntoScreen)
		{
			// Only velocity changes here; gravity is added each frame.
			_myVelocity = new Vector3(_myVelocity.x, _myVelocity.y + Environments._gravity * Time.deltaTime, _myVelocity.z);
			// Landing means falling while at or below the spawn height.
			if (_myVelocity.y < 0f && _myTransform.position.y <= _myGeneratedYPos)
			{
				_myVelocity = Vector3.zero;
				_wpState = eWpState.MoveToSky;
			}
			yield return null;
		}
		NextState();
	}

	private IEnumerator MoveToGauge()
	{
		float yPos = _spriteTs.localPosition.y;
		_myAnim.Stop();
		// Folds the sprite's hover offset into the root position so the flight starts where the
		// point is seen.
		_myTransform.position = new Vector3(_myTransform.position.x, _myTransform.position.y + yPos, _myTransform.position.z);
		_spriteTs.localPosition = Vector3.zero;
		setBezier();
		while (_wpState == eWpState.MoveToGauge)
		{
			moveWp();
			// Scores once _delayTime drops below zero, about one second after setBezier.
			if (_delayTime < 0f)
			{
				addWpPoint();
			}
			yield return null;
		}
		NextState();
	}

	public override void OnDisable()
	{
		base.OnDisable();
		// Makes the next enable hook up the touch collider again.
		_bInitCol = false;
	}

	public override void Update()
	{
		base.Update();
		// Runs once per enable; the touch collider is bound and positioned from the sprite.
		if (!_bInitCol)
		{
			if (_touchCol != null)
			{
				_touchCol.initCol(this);
				_touchCol._positionStdTs = _spriteTs;
			}
			else
			{
				UnityEngine.Debug.Log(" _ touch col is null ");
			}
			_bInitCol = true;
		}
		if (_lifeTime > 0f)
		{
			_lifeTime -= Time.deltaTime;
			if (_lifeTime <= 0f)
			{
				// Expiry removes it from the live count without scoring.
				MGGameStatistics._instance._nowWpCount--;
				setActive(false);
			}
		}
	}

	public override void OnCustomCollision(UCCollider2D inOppoCol)
	{
		base.OnCustomCollision(inOppoCol);
		// Taps count only while hovering.
		if (inOppoCol._myColTag == eCollisionTag.TouchMy && _wpState == eWpState.StayInSky)
		{
			_lifeTime += 1f;
			_wpState = eWpState.MoveToGauge;
			GameSceneClass._gMGPool.createObj(ePrefabs.Fx_WonderstoneTouch, _spriteTs.position);
		}
	}

	private void setBezier()
	{
		_startPos = _myTransform.position;
		// Random.Range with ints excludes the max, so offsets are -3..2 in x and 0..2 in y.
		_bezierPos = new Vector3(_startPos.x + (float)UnityEngine.Random.Range(-3, 3), _startPos.y + (float)UnityEngine.Random.Range(0, 3), base.transform.position.z);
		// Icon x is an offset from the reference width's center; e.g. width 1280, offset -400
		// gives viewport x 0.1875.
		float viewportX = (Environments._referenceResolution.x * 0.5f + Global._wpIconPos.x) / Environments._referenceResolution.x;
		float viewportY = Global._wpIconPos.y / Environments._referenceResolution.y;
		_tragetPos = GameSceneClass._mainCam.ViewportToWorldPoint(new Vector3(viewportX, viewportY, 0f));
	}

	private void moveWp()
	{
		Vector3 bezierPoint = default(Vector3);
		_delayTime -= Time.deltaTime;
		// Quadratic Bezier with t = 1 - _delayTime; at t 0.5 the weights are 0.25, 0.5 and 0.25.
		bezierPoint = (1f - (1f - _delayTime)) * (1f - (1f - _delayTime)) * _startPos + 2f * (1f - _delayTime) * (1f - (1f - _delayTime)) * _bezierPos + (1f - _delayTime) * (1f - _delayTime) * _tragetPos;
		base.transform.position = bezierPoint;
	}

	private void addWpPoint()
	{
		Dictionary<eTeam, float> wpDic = GamePlayData._wpDic;
		// Always credits Team1.
		wpDic[eTeam.Team1] = wpDic[eTeam.Team1] + 1f;
		MGGameStatistics._instance._nowWpCount--;
		setActive(false);
	}

	protected void NextState()
	{
		// The state must name a private instance method returning IEnumerator; otherwise method is
		// null and Invoke throws.
		MethodInfo method = GetType().GetMethod(_wpState.ToString(), BindingFlags.Instance | BindingFlags.NonPublic);
		StartCoroutine((IEnumerator)method.Invoke(this, null));
	}
}
