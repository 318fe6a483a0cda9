/*
 * A town wolf walks between points in _wolfPosList, stepping forward or back with wraparound.
 * After a random number of moves it idles, and it attacks when tapped or clicked. Controller
 * chains itself: each finished move, and the idle timer, calls it again. An attack counts
 * "AniEnd_Attack" events up to a random maximum, then the walk resumes. Update also raycasts
 * touches or mouse clicks and sets z to y.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class Wolf : MonoBehaviour
{
	SkeletonAnimation _spine;
	public Vector3[] _wolfPosList;
	int _step;
	bool _back;
	Transform _transform;
	public RectTransform _rtTouch;
	BoxCollider2D _boxCol;
	int _attackCnt, _attackCntMax;
	int _randomIdleCnt, _moveCnt;
	bool _attackIng;
	bool _init;

	void Awake()
	{
		_transform = this.transform;
		_spine = GetComponent<SkeletonAnimation>();
		DontDestroyOnLoad(this.gameObject);
		// Integer Random.Range excludes its max, so 3 to 9 moves before idling and 2 to 4 attacks.
		_randomIdleCnt = UnityEngine.Random.Range(3, 10);
		_attackCntMax = UnityEngine.Random.Range(2, 5);
	}

	void OnEnable()
	{
		ActAni("Move");
	}

	public void Init(int step, bool back)
	{
		_init = true;
		_back = back;
		_step = step;
		_transform.position = _wolfPosList[step];
		Controller();
	}

	public void ActAni(string ani)
	{
		_spine.AnimationName = ani;
		_spine.loop = true;
		_spine.Initialize(true);
		_spine.state.Event += Event;
	}

	void Controller()
	{
		if (_moveCnt == _randomIdleCnt)
		{
			ActAni("Idle");
			// Being set during idle makes taps do nothing until walking resumes.
			_attackIng = true;
			_moveCnt = 0;
			_randomIdleCnt = UnityEngine.Random.Range(3, 10);
			Util.CallFuncAfterTime(UnityEngine.Random.Range(2f, 6f), delegate
				{
					this.ActAni("Move");
					Controller();
					_attackIng = false;
				}, this);
			return;
		}
		if (_back)
		{
			_step--;
		}
		else
		{
			_step++;
		}
		if (_step >= _wolfPosList.Length)
		{
			_step = 0;
		}
		if (_step < 0)
		{
			_step = _wolfPosList.Length - 1;
		}
		// Faces the target by flipping the x scale.
		if (_transform.position.x < _wolfPosList[_step].x)
		{
			_transform.localScale = new Vector2(1.75f, 1.75f);
		}
		else
		{
			_transform.localScale = new Vector2(-1.75f, 1.75f);
		}
		// Duration is distance * 1.5, giving a constant speed; a distance of 2 takes 3 s.
		_transform.DOMove(_wolfPosList[_step], Vector2.Distance(_wolfPosList[_step], _transform.position) * 1.5f, false).
		SetId("Wolf_Move").
		SetEase(Ease.Linear).
		OnComplete(delegate
			{
				_moveCnt++;
				Controller();
			});
	}

	void Event(Spine.TrackEntry trackEntry, Spine.Event e)
	{
		if (e.data.name == "AniEnd_Attack")
		{
			_attackCnt++;
		}
		if (_attackCnt >= _attackCntMax)
		{
			_attackCnt = 0;
			ActAni("Move");
			// Undoes one step so that Controller's next step heads back to the point the killed
			// move was aiming for.
			if (_back)
			{
				_step++;
			}
			else
			{
				_step--;
			}
			Controller();
			_attackIng = false;
		}
	}

	public void OnClickWolf()
	{
		if (_attackIng)
			return;
		
		_attackIng = true;
		_attackCntMax = UnityEngine.Random.Range(2, 5);
		// Killing the move by id means its OnComplete never fires, so only the attack path calls
		// Controller again.
		DOTween.Kill("Wolf_Move");
		ActAni("Attack");
	}

	void Update()
	{
		// Before Init, the wolf does nothing while the town UI root exists but is inactive.
		if (!_init)
		{
			if (GameSceneClass._gTownUiRoot != null)
			{
				if (!GameSceneClass._gTownUiRoot.gameObject.activeSelf)
				{
					return;
				}
			}
		}
		if (Camera.main == null)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began)
				{
					RaycastHit2D raycastHit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
					if (raycastHit2D)
					{
						if (raycastHit2D.collider.tag == "Wolf")
						{
							this.OnClickWolf();
						}
					}
				}
			}
		}
		else if (Input.GetMouseButtonDown(0) && Camera.main != null)
		{
			RaycastHit2D raycastHit2D2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (raycastHit2D2)
			{
				if (raycastHit2D2.collider.tag == "Wolf")
				{
					this.OnClickWolf();
				}
			}
		}
		if (_transform == null)
		{
			return;
		}
		// Copies y into z so depth follows vertical position.
		_transform.position = new Vector3(_transform.position.x, _transform.position.y, _transform.position.y);
	}
}
