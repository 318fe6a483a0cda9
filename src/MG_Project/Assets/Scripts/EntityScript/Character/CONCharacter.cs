/*
 * Runs one lane-battle character: it loads the character's growth row and stats by kind, keeps
 * current HP, takes hits and heals from colliders, and drives behaviour through a status-named
 * coroutine state machine. After OnEnable calls initChar, NextState turns the current status into
 * a "<Status>State" method name and starts that coroutine by reflection. Each state loops while
 * the status stays the same and then calls NextState again. setStatus decides which transitions
 * are allowed. Spine animation events switch the melee collider on and off and fire ranged
 * attacks. Target-search coroutines share _myTarget, _bDuringSearching and _targetWatchId.
 */
using UnityEngine;
using Spine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using MovementEffects;

public class CONCharacter : CONEntity
{
	/// <summary>
	/// Current HP. initChar and firstUpdate reset it to the data's maximum, damage and heals change
	/// it, and values at or below zero trigger death.
	/// </summary>
	public float _myCurHP;
	public Vector3 _targetPos;

	public CONHpGauge _myHpControll = null;
	public CONSkillCC _myCC = null;

	public int _myLv;
	public int _myEnhanceLv;
	public MyCharacterData _myCharDt = null;
	private GameDataEditor.GDECharacterGrowthData _charConfigDt;

	protected Spine.Unity.SkeletonAnimation _myAnimation = null;
	public SpriteRenderer _baseSpriteRenderer = null;
	protected CONEntity _myTempEntity;

	public eCharacterStatus _myStatus;
	/// <summary>
	/// Scales the knock-away launch in DeathAwayState, usually in the range 0.4 to 1; getDamage
	/// derives it from the HP left before the killing blow.
	/// </summary>
	public float _deathAwayRate = 0;
	/// <summary>
	/// Guards the Spine event subscription so that Event is attached to the animation state only
	/// once, however often changeAnimation runs.
	/// </summary>
	bool _bSetAnimEvent = false;
	public eMonType _monType;
	protected CONEntity _myTarget;
	protected CONCharacter _myTargetChar;
	/// <summary>
	/// True while findSingleTargetCR is running, so startSearchCR never starts a second search at
	/// the same time.
	/// </summary>
	protected bool _bDuringSearching;
	public float _detectRange;
	public float _attackRange;
	public bool _bSkillShot;
	private CONEffect _tempEff;

	protected int _atkCount;
	protected eMoveDir _moveDir;
	private float tDistanceInMove;
	private float tDistanceInWait;
	/// <summary>
	/// Increments with every new target lock; each checkTargetChar watcher captures its value and
	/// stops once a newer lock replaces it.
	/// </summary>
	private int _targetWatchId;

	// Comp
	public string _attackType;
	public string _unitType; 

	/// <summary>
	/// Reused builders for the reflected state-method name and the animation name, cleared before
	/// each use.
	/// </summary>
	private StringBuilder _sb;
	private StringBuilder _aniSb;


	public float getSummonCool()
	{
		return _charConfigDt.SummonCool;
	}

	public float getSummonWpCost()
	{
		return _charConfigDt.SummonCost;
	}

	public override void Awake ()
	{
		base.Awake ();
		_bSetAnimEvent = false;
		// Matches the first growth row whose IndexName equals the kind name; any later duplicates
		// are ignored.
		_myCharDt = new MyCharacterData (_myKind.ToString ());
		for (int i = 0; i < DBLoader.characterGrowthDts.Count; i++) 
		{
			if (DBLoader.characterGrowthDts [i].IndexName.Equals (_myKind.ToString ())) 
			{
				_charConfigDt = DBLoader.characterGrowthDts [i];
				break;
			}
		}

		_sb = new StringBuilder ();
		_aniSb = new StringBuilder ();
		_myHpControll = null;

		_myAnimation = _myGameObject.GetComponentInChildren<Spine.Unity.SkeletonAnimation> ();
		// Adds a crowd-control component to this object and links it back, so beHit and beHeal can
		// hand hit data with a hit type to addBD.
		_myCC = _myGameObject.AddComponent<CONSkillCC> ();
		_myCC._myEn = this;

		_myTarget = null;

		_hitData = new BaseHitData ();
	}

	public override void OnEnable ()
	{
		base.OnEnable ();

		_unitType = _myCharDt.getUnitType ();
		_detectRange = UnityEngine.Random.Range(_myCharDt.getRange (), _myCharDt.getRangeEnd ());
		_attackRange = _myCharDt.getAttackRange ();
		_attackType = _myCharDt.getAttackType ();

		// A pooled object may come back with its attack collider still on, so it is switched off
		// here and the be-hit collider is switched back on.
		if (_attackColliderObj != null && _attackColliderObj.activeInHierarchy) 
		{
			_attackColliderObj.SetActive (false);
		}
		if (_beHitColliderObj != null && !_beHitColliderObj.activeInHierarchy) 
		{
			_beHitColliderObj.SetActive (true);
		}

		// Always starts at level 1 here; towers and other callers reapply their level afterwards
		// through initChar or initTower.
		initChar (1);
		_deathAwayRate = 0f;

		_atkCount = 0;
	}

	public void initChar(int inLv, int enhanceLv = 0)
	{
		_myCharDt.initData (inLv, enhanceLv, 0, 0, this._myKind);
		_myLv = inLv;
		_myEnhanceLv = enhanceLv;

		_hitData._hitMaxCount = _myCharDt.getAttackMaxCount ();
		_hitData._attackPower = new sAttackPower (_myCharDt.getAttackDamage (), _myCharDt.getMagicDamage ());
		_myHitCurCount = 0;

		_myCurHP = (float)_myCharDt.getHP ();
		// Adds a random move-speed delta of 1% to 20% of the base speed, so units of the same kind
		// do not walk in lockstep.
		_myCharDt._myDeltaStat._deltaMoveSpeed = _myCharDt.getMoveSpeed () * UnityEngine.Random.Range (0.01f, 0.2f);

		_monType = eMonType.Normal;
	}

	public void initTower(int inLv, int enhanceLv, int reinforce1Lv = 0, int reinforce2Lv = 0)
	{
		// Reinforcement data is applied after initChar because initChar calls initData, which
		// would otherwise reset the reinforcement data.
		initChar (inLv, enhanceLv);

		_myCharDt.initReinforceData (_myCharDt.getBaseDt ().Reinforce1, reinforce1Lv);
		_myCharDt.initReinforceData (_myCharDt.getBaseDt ().Reinforce2, reinforce2Lv);
	}

	public void initMonTypeDt(eMonType eMType)
	{
		_monType = eMType;

		if (eMType == eMonType.Boss || eMType == eMonType.Champ) 
		{
			if (eMType == eMonType.Champ) 
			{
				// Champ HP comes from the selected champ data, scaled up by the item HP percent.
				// For example, 1000 with a 0.2 bonus gives 1200. A Boss keeps its current HP.
				_myCurHP = UserData._selectChampData.ChampHp * (1f+_myCharDt._myItemStat._itemHpPercent);
			}

			// Both bosses and champs publish their HP as the boss bar maximum and swap the wave
			// bar for the boss HP bar.
			GamePlayData._bossMaxHp = _myCurHP;
			GamePlayData._bossCurHp = GamePlayData._bossMaxHp;

			GameSceneClass._gGameUiRoot._waveBarObj.SetActive (false);
			GameSceneClass._gTopBarUiRoot._bossHpBarObj.SetActive (true);
		}
	}

	protected override void cleanUpOnDisable()
	{
		changeColor (eHitColor.None);

		removeHpGauge ();

		clearTarget ();
		_myTarget = null;
		_bDuringSearching = false;
	}

	protected override void firstUpdate()
	{
		base.firstUpdate ();

		// HP is filled to the maximum again on the first update and the gauge is created only
		// then, once the data has its final level.
		_myCurHP = (float)_myCharDt.getHP ();

		addHpGauge ();
	}


	private void removeHpGauge()
	{
		if (_myHpControll != null) 
		{
			// The gauge comes from the pool, so it is detached and deactivated rather than
			// destroyed, and the reference is cleared for the next addHpGauge.
			_myHpControll._myTransform.SetParent (null);
			_myHpControll.setActive (false);
			_myHpControll = null;
		}
	}

	protected void addHpGauge()
	{
		if (_myHpControll == null)
		{
			// Spawns the gauge as a child at the configured HP-bar height, so it follows the
			// character.
			CONEntity tEn = GameSceneClass._gMGPool.createObjAsChild (ePrefabs.HPGauge, new Vector3(0, _charConfigDt.HPBarPos, 0), _myTransform);
			_myHpControll = ((CONEntity)tEn) as CONHpGauge;
			_myHpControll.InitHp (this);
		}
	}

	// main entity function
	public override void OnCustomCollision(UCCollider2D inOppoCol)
	{
		base.OnCustomCollision (inOppoCol);

		CONEntity oppoEn = inOppoCol._myEn;
		if (inOppoCol._myColTag == eCollisionTag.AttackTeam1 || inOppoCol._myColTag == eCollisionTag.AttackTeam2) 
		{
			// validity check
			if (oppoEn._myHitCurCount < oppoEn.getMaxHit ()) 
			{
				// The attacker's target level filters victims: All hits anyone, BaseOnly hits only
				// CONBoss instances, and GroundOnly hits only units whose unit type is "Ground".
				if (oppoEn._myTargetLv == eTargetLevel.All) 
				{
					this.beHit (oppoEn, oppoEn.getHitData ());
				} 
				else if (oppoEn._myTargetLv == eTargetLevel.BaseOnly && this is CONBoss) 
				{
					this.beHit (oppoEn, oppoEn.getHitData ());
				} 
				else if (oppoEn._myTargetLv == eTargetLevel.GroundOnly && this._unitType.Equals("Ground"))
				{
					this.beHit (oppoEn, oppoEn.getHitData ());
				}
			}
		} 
		else if (inOppoCol._myColTag == eCollisionTag.HealTeam1 || inOppoCol._myColTag == eCollisionTag.HealTeam2) 
		{
			// validity check
			if (oppoEn._myHitCurCount < oppoEn.getMaxHit ()) 
			{
				this.beHeal (oppoEn, oppoEn.getHitData ());
			}
		}
	}

	public override BaseHitData getHitData()
	{
		// Attack power is rebuilt on every call, so stat changes made after initChar still reach
		// the hit data.
		_hitData._attackPower = new sAttackPower (_myCharDt.getAttackDamage (), _myCharDt.getMagicDamage ());

		return _hitData;
	}

	public bool getDamage(sAttackPower inPower)
	{
		float preHp = _myCurHP;
		bool bDeath = false;
		// Each damage part is reduced by constant / (constant + resistance). For example, with a
		// constant of 100 and armor 50, 100 physical power removes about 66.7 HP. Magic damage
		// works the same way against magic resist.
		_myCurHP -= inPower._pPower * (Environments._attackFloat / (Environments._attackFloat + _myCharDt.getArmor ()));
		_myCurHP -= inPower._mPower * (Environments._attackFloat / (Environments._attackFloat + _myCharDt.getMagicResist ()));

		if (_myCurHP <= 0) 
		{
			// The launch strength follows the HP fraction held before the blow. For example,
			// 80/100 gives 0.8, while 30/100 clamps up to 0.4.
			_deathAwayRate = Mathf.Clamp (preHp / (_myCharDt.getHP ()), 0.4f, 1f);
			death ();
			bDeath = true;
		}

		return bDeath;
	}

	public bool getHeal(sHealPower inPower)
	{
		bool bDeath = false;

		if (inPower._type == ePowerType.Rate) 
		{
			// Rate heals are a fraction of maximum HP (0.25 of 400 restores 100); other heals add
			// a flat amount. The result is capped at the maximum.
			_myCurHP += (float)_myCharDt.getHP () * inPower._hPower;
		} 
		else 
		{
			_myCurHP += inPower._hPower;
		}
		_myCurHP = Mathf.Min (_myCurHP, (float)_myCharDt.getHP ());


		return bDeath;
	}

	// others

	protected void checkDeath()
	{
		if (_myCurHP <= 0) 
		{
			// Deaths found by polling use the minimum launch rate rather than one derived from a
			// killing blow.
			_deathAwayRate = 0.4f;
			death ();
		}
	}

	protected void checkBaseDistance()
	{
		if (_myTeam == eTeam.Team2) 
		{
			var baseX = GameSceneClass._gMGGame._gStageManager._baseEn [0]._myTransform.position.x;
			var myX = _myTransform.position.x;
			var iDis = Mathf.Abs(baseX - myX);
			// Team2 units within 13 world units of the first base's x are registered with the team
			// manager as base attackers. This check runs on every MoveState frame.
			if (iDis < 13f) 
			{
				GameSceneClass._gMGGame._gTeamManager.addBaseAttacker (this);
			}
		}
	}

	public virtual bool beHit(CONEntity inOppoEn, BaseHitData inData)
	{
		bool bDeath = false;

		// Units in Skill or SkillReady ignore all hits except Catch-type hits.
		if (inData._hitType != eHitType.Catch) 
		{
			if (getStatus () == eCharacterStatus.Skill || getStatus () == eCharacterStatus.SkillReady) 
			{
				return bDeath;
			}
		}
		bDeath = getDamage (inData._attackPower);

		if (inData._hitType != eHitType.None) 
		{
			// Hits with a hit type other than None also pass their data to the crowd-control
			// component. The attacker is told of the success so it can count the hit.
			_myCC.addBD (inData);
		}
		if (inOppoEn != null) 
		{
			inOppoEn.attackSuccess ();
		}

		return bDeath;
	}

	public virtual bool beHeal(CONEntity inOppoEn, BaseHitData inData)
	{
		bool bDeath = false;
		bDeath = getHeal (inData._healPower);

		if (inData._hitType != eHitType.None) 
		{
			_myCC.addBD (inData);
		}
		if (inOppoEn != null) 
		{
			inOppoEn.attackSuccess ();
		}

		return bDeath;
	}

	// about skills
	public virtual void heal(float percent)
	{
		_myCurHP += (float)_myCharDt.getHP () * percent;
	}


	/// <summary>
	/// Plays the Damage animation for 0.2 seconds and then switches to the Catch loop, but only if
	/// the status is still Catch by then.
	/// </summary>
	private IEnumerator catchHit()
	{
		changeAnimation (eCharacterStatus.Damage);

		yield return new WaitForSeconds (0.2f);

		if (getStatus () == eCharacterStatus.Catch) 
		{
			changeAnimation (eCharacterStatus.Catch);
		}
	}

	// anotherfunction
	protected void death()
	{
		// Ordinary units get the knock-away DeathAway status and heroes go straight to Death. A
		// boss keeps its status here, but its gauge and collider are still updated.
		if (!(this is CONHero) && getStatus () != eCharacterStatus.DeathAway && !(this is CONBoss)) 
		{
			setStatus (eCharacterStatus.DeathAway);
		} 
		else if (this is CONHero && getStatus () != eCharacterStatus.Death) 
		{
			setStatus (eCharacterStatus.Death);
		}

		if (_myHpControll != null) 
		{
			_myHpControll.setHp (_myCharDt.getHP (), _myCurHP);
		}
		// Turning off the be-hit collider stops any further collisions from reaching a dying
		// character.
		if (_beHitColliderObj != null && _beHitColliderObj.activeInHierarchy) 
		{
			_beHitColliderObj.SetActive (false);
		}
	}

	public float getHpRate()
	{
		// The result is the HP fraction, for example 30 of 120 gives 0.25.
		return _myCurHP / (float)_myCharDt.getHP ();
	}

	// about Animation
	protected virtual void changeAnimation(eCharacterStatus inStatus)
	{
		bool bLoop = false;
		float inWeight = 0;

		if (_myAnimation == null) 
		{
			return;
		}

		// Idle-like statuses, Victory, Stun and Catch loop their animation; every other status
		// plays once.
		switch (inStatus) 
		{
		case eCharacterStatus.None:
		case eCharacterStatus.Idle:
		case eCharacterStatus.Move:
		case eCharacterStatus.Wait:
		case eCharacterStatus.Delay:
		case eCharacterStatus.DelayAfter:
		{
			bLoop = true;
			break;
		}
		case eCharacterStatus.Victory:
		{
			bLoop = true;
			break;
		}
		case eCharacterStatus.Stun:
		{
			bLoop = true;
			inWeight = Random.Range (0f, 1f);
			break;
		}
		case eCharacterStatus.Catch:
		{
			bLoop = true;
			break;
		}
		default:
		{
			bLoop = false;
			break;
		}
		}

		if (_myAnimation.state != null) 
		{
			if (!_bSetAnimEvent) 
			{
				_myAnimation.state.Event += Event;
				_bSetAnimEvent = true;
			}

			_aniSb.Remove (0, _aniSb.Length);
			// Some statuses borrow another animation: DeathAway uses Damage, Catch uses Stun, and
			// None and Wait use Idle. Every other status uses its own name.
			if (inStatus == eCharacterStatus.DeathAway) 
			{
				_aniSb.Append (eCharacterStatus.Damage.ToString ());
			} 
			else if (inStatus == eCharacterStatus.Catch) 
			{
				_aniSb.Append (eCharacterStatus.Stun.ToString ());
			} 
			else if (inStatus == eCharacterStatus.None) 
			{
				_aniSb.Append (eCharacterStatus.Idle.ToString ());
			} 
			else if (inStatus == eCharacterStatus.Wait) 
			{
				_aniSb.Append (eCharacterStatus.Idle.ToString ());
			}
			else if (inStatus == eCharacterStatus.Attack) 
			{
				// Attack animations play faster with attack speed, for example 0.25 gives a time
				// scale of 1.25. All other animations reset the time scale to 1.
				_myAnimation.timeScale = 1f + _myCharDt.getAttackSpeed();
				_aniSb.Append (inStatus.ToString ());
			}
			else 
			{
				_myAnimation.timeScale = 1f;
				_aniSb.Append (inStatus.ToString ());
			}

			var tAniNames = _myAnimation.skeleton.data.FindAnimation ( _aniSb.ToString());

			// If the skeleton has no animation with that name, the current animation keeps
			// playing.
			if (tAniNames == null) 
			{
				return;
			}

			_myAnimation.state.SetAnimation (0, _aniSb.ToString(), bLoop);
		}
	}

	public void changeAnimationWithBase(string baseName)
	{
		if (_baseSpriteRenderer == null) 
		{
			return;
		}

		// The sprite comes from the first equipped skin's spine name.
		_baseSpriteRenderer.sprite = MGRes.instance.GetBaseSprite (DBLoader.GetSkinData (UserSkinData._eqDataList [0]).SpineName);
	}

	public void changeSkin(string skinName)
	{
		if (_myAnimation == null) 
		{
			return;
		}

		_myAnimation.initialSkinName = skinName;
		_myAnimation.skeleton.SetSkin (skinName);
		// Slots are reset to the setup pose so attachments from the previous skin do not stay
		// visible.
		_myAnimation.skeleton.SetSlotsToSetupPose();
	}

	public void changeColor(eHitColor eColor)
	{
		if (_myAnimation == null) 
		{
			return;
		}

		Color tColor = Color.white;
		switch (eColor) 
		{
		case eHitColor.None:
			{
				tColor = Color.white;
				break;
			}
		case eHitColor.Blue:
			{
				tColor = Environments._colorIceBlue;
				break;
			}
		case eHitColor.Red:
			{
				tColor = Environments._colorRed;
				break;
			}
		case eHitColor.Purple:
			{
				tColor = Environments._colorPurple;
				break;
			}
		case eHitColor.Yellow:
			{
				tColor = Color.yellow;
				break;
			}
		}

		_myAnimation.skeleton.SetColor (tColor);
		return;
	}

	public float getAniTime(string aniName)
	{
		float ret = 0f;

		// Returns 0 when the skeleton or its data is missing or the name is not found, so callers
		// can use it as a duration without checks.
		if (_myAnimation == null || _myAnimation.skeleton == null || _myAnimation.skeleton.data == null) 
		{
			return ret;
		}

		var tAniNames = _myAnimation.skeleton.data.FindAnimation (aniName);
		if (tAniNames != null) 
		{
			ret = tAniNames.duration;
		}

		return ret;
	}

	protected virtual void Event (TrackEntry trackEntry, Spine.Event e)
	{
		// Events are read by the current status, so the same event names drive either the basic
		// attack or the hooks for the added attack.
		switch (getStatus ()) 
		{
			case eCharacterStatus.Attack:	
			{
				// The end-of-attack event moves the unit to DelayAfter through afterAttack.
				if (e.Data.Name.Equals ("AniEnd_Attack")) 
				{
					afterAttack ();
				}

				if (e.Data.Name.Equals ("Attack_Start")) 
				{
					MeleeAttack (true);
				} 
				else if (e.Data.Name.Equals ("Attack_End")) 
				{
					MeleeAttack (false);
				}
				if (e.Data.Name.Equals ("Attack_Shoot"))
				{
					if (_myTarget != null) 
					{
						// Aims at the target's center but keeps this unit's own z, so the
						// projectile stays on its depth layer.
						_targetPos = new Vector3 (_myTarget.getCenter().x, _myTarget.getCenter().y, _myTransform.position.z);
					}
					RangeAttack ();
				}
				break;
			}

			case eCharacterStatus.AttackAdd:
			{
				if (e.Data.Name.Equals ("AniEnd_Attack")) 
				{
					afterAttack ();
				}

				if (e.Data.Name.Equals ("Attack_Start")) 
				{
					attackAddMelee (true);
				} 
				else if (e.Data.Name.Equals ("Attack_End")) 
				{
					attackAddMelee (false);
				}
				if (e.Data.Name.Equals ("Attack_Shoot"))
				{
					attackAddRange ();
				}
				break;
			}
		}
	}

	public virtual void attackAddMelee(bool bOnOff)
	{
		
	}

	public virtual void attackAddRange()
	{

	}

	protected virtual void afterAttack()
	{
		setStatus (eCharacterStatus.DelayAfter);
	}

	protected virtual void MeleeAttack(bool bOnOff)
	{
		// The collider is only toggled when its state differs from the one requested. Switching it
		// on also initialises it with this entity as owner.
		if (!bOnOff && _attackColliderObj != null && _attackColliderObj.activeInHierarchy) 
		{
			_attackColliderObj.SetActive (bOnOff);
		} 
		else if(bOnOff && _attackColliderObj != null && !_attackColliderObj.activeInHierarchy)
		{
			_attackColliderObj.SetActive (bOnOff);
			_attackCol.initCol (this);
		}
	}

	protected virtual void RangeAttack()
	{
	}

	public void setStatus(eCharacterStatus inStatus)
	{
		// Transitions are gated by the current status, and several gates compare the enum's
		// numeric values, so reordering eCharacterStatus changes these rules. A status that is
		// refused is dropped without notice.
		if (getStatus () == eCharacterStatus.Death) 
		{
			if (inStatus != eCharacterStatus.Idle) 
			{
				return;
			}
		}
		else if (getStatus () == eCharacterStatus.SkillReady) 
		{
			// From SkillReady, only statuses numbered from DamageOut through SkillReady, or Catch,
			// are accepted.
			if ((int)inStatus < (int)eCharacterStatus.DamageOut || (int)inStatus > (int)eCharacterStatus.SkillReady) 
			{
				if (inStatus != eCharacterStatus.Catch) 
				{
					return;
				}
			}
		}
		else if (((int)getStatus () > (int)eCharacterStatus.DamageOut) && ((int)getStatus () <= (int)eCharacterStatus.SkillReady)) 
		{
			if (inStatus != eCharacterStatus.Catch && inStatus != eCharacterStatus.SkillOut) 
			{
				return;
			}
		}
		else if (getStatus () == eCharacterStatus.Catch) 
		{
			if (inStatus != eCharacterStatus.CatchOut) 
			{
				return;
			}
		} 
		else if (getStatus () == eCharacterStatus.Stun) 
		{
			// A stunned unit can take any new status except Move.
			if (inStatus == eCharacterStatus.Move) 
			{
				return;
			}
		} 
		else if (getStatus () == eCharacterStatus.Damage) 
		{
			if (inStatus != eCharacterStatus.DamageOut) 
			{
				if (inStatus != eCharacterStatus.Idle) 
				{
					return;
				}
			}
		} 

		_myStatus = inStatus;
	}

	public eCharacterStatus getStatus()
	{
		return _myStatus;
	}


	public override void Update()
	{
		base.Update ();

		checkOppoBoss ();

		if (_bExceptMe) 
		{
			// When this flag is set, the skeleton is also stepped by unscaled frame time, so its
			// animation keeps real-time pace while the game time scale is changed.
			_myAnimation.Update (Time.unscaledDeltaTime);
		}
	}

	private void checkOppoBoss()
	{
		if ((getStatus () == eCharacterStatus.Idle)
		    || (getStatus () == eCharacterStatus.Delay)
		    || (getStatus () == eCharacterStatus.Attack)
		    || (getStatus () == eCharacterStatus.Move)) 
		{
			var targetTeam = eTeam.None;
			if (_myTeam == eTeam.Team1) 
			{
				targetTeam = eTeam.Team2;
			} 
			else if (_myTeam == eTeam.Team2) 
			{
				targetTeam = eTeam.Team1;
			}
		}
	}

	public override sAttackPower getAttackPower()
	{
		return new sAttackPower (_myCharDt.getAttackPower ());
	}

	public override void slowExceptMe(bool bOnOff)
	{
		base.slowExceptMe (bOnOff);
	}

	/// <summary>
	/// Starts a target search unless one is already running; callers call it every frame freely.
	/// </summary>
	protected void startSearchCR()
	{
		if (!_bDuringSearching) 
		{
			StartCoroutine (findSingleTargetCR ());
		}
	}
	private IEnumerator findSingleTargetCR()
	{
		bool bDone = false;

		int tickCnt = 0;

		_bDuringSearching = true;
		while (!bDone) 
		{
			// Queries the team manager every fourth frame instead of every frame.
			tickCnt++;
			if (tickCnt > 3) 
			{
				findSingleTargetFn ();
				tickCnt = 0;
			}

			if (_myOppoTeam == eTeam.Team2) 
			{
				// When the opponent team is Team2 and base attackers exist, the search keeps
				// running even after a target is found.
				if (GameSceneClass._gMGGame._gTeamManager.isBaseAttackers () == true) 
				{
					bDone = false;
				}
				else
				{
					if (_myTarget != null) 
					{
						bDone = true;
					}
				}
			}
			else
			{
				if (_myTarget != null) 
				{
					bDone = true;
				}
			}

			yield return null;
		}
		_bDuringSearching = false;
	}
	private void findSingleTargetFn()
	{
		CONEntity retEn = GameSceneClass._gMGGame._gTeamManager.findSingleTargetNear (_myOppoTeam, _detectRange, getCenter (), _attackType);

		if (retEn != null) 
		{
			_myTarget = retEn;
			_myTargetChar = _myTarget as CONCharacter;
			// Starts a watcher for this lock on the MEC timing system.
			Timing.RunCoroutine(checkTargetChar());
		}
	}

	IEnumerator<float> checkTargetChar()
	{
		int watchId = ++_targetWatchId;
		bool bDone = false;
		while (!bDone) 
		{
			// The watcher stops if the target is not a CONCharacter, or if a newer lock has
			// changed the watch id.
			if (_myTargetChar == null || watchId != _targetWatchId) 
			{
				bDone = true;
			}
			else
			{
				if (_myTargetChar.getStatus () == eCharacterStatus.Death || _myTargetChar.getStatus () == eCharacterStatus.DeathAway) 
				{
					clearTarget ();
					bDone = true;
				} 
				else 
				{
					// The target is dropped when it dies or when the horizontal gap reaches the
					// detect range.
					var dist = Mathf.Abs (getCenter ().x - _myTarget.getCenter ().x);
					if (dist >= _detectRange) 
					{
						clearTarget ();
						bDone = true;
					}
				}
			}
			yield return Timing.WaitForOneFrame;
		}
	}

	public void clearTarget()
	{
		_myTarget = null;
		_myTargetChar = null;
	}

	protected virtual IEnumerator NoneState()
	{
		while (getStatus () == eCharacterStatus.None) 
		{
			yield return null;
		}
		NextState ();
	}

	protected virtual IEnumerator IdleState()
	{
		checkDeath ();

		_myVelocity = Vector3.zero;
		while (getStatus () == eCharacterStatus.Idle) 
		{
			yield return null;

			// Non-boss units leave Idle for Move after one frame; bosses stay Idle until something
			// else changes their status.
			if (!(this is CONBoss)) 
			{
				setStatus (eCharacterStatus.Move);
			}
		}
		NextState ();
	}

	protected virtual IEnumerator MoveState()
	{
		if ((int)_myTeam == (int)eTeam.Team2) 
		{
			// A Team2 unit makes sure its be-hit collider is active and registered before it
			// moves.
			if (_beHitColliderObj.activeInHierarchy == false) 
			{
				_beHitColliderObj.SetActive (true);
				_beHitCol.addEntityCol (this);
			}
		}

		checkDeath ();
		setMoveSpeed ();

		while (getStatus () == eCharacterStatus.Move) 
		{
			checkDeath ();
			setMoveSpeed ();
			moveDirection ();

			checkBaseDistance ();
			startSearchCR ();

			// Finding a target stops the walk and starts the Delay timer before attacking.
			if (_myTarget != null) 
			{
				setStatus (eCharacterStatus.Delay);
			}

			if (_myTeam == eTeam.Team2) 
			{
				var baseX = GameSceneClass._gMGGame._gStageManager._baseEn [0]._myTransform.position.x;
				var myX = _myTransform.position.x;
				// A Team2 unit that reaches or passes the base's x is placed 2 units to the right
				// of the base and switches to Delay.
				if (myX <= baseX) 
				{
					_myTransform.position = new Vector3 (baseX + 2f, _myTransform.position.y, _myTransform.position.z);
					setStatus(eCharacterStatus.Delay);
				}
			}

			yield return null;
		}
		NextState ();
	}

	protected virtual IEnumerator DelayState()
	{
		checkDeath ();

		_myVelocity = Vector3.zero;
		// The wait equals the attack delay plus a random extra between zero and the delay-random
		// value. For example, 1.0 plus 0.3 gives 1.3 seconds before Attack.
		float myDelayTime = _myCharDt.getAttackDelay () + Random.Range(0f, _myCharDt.getAttackDelayRandom());
		while (getStatus () == eCharacterStatus.Delay) 
		{
			myDelayTime -= Time.deltaTime;
			if (myDelayTime <= 0) 
			{
				setStatus (eCharacterStatus.Attack);
			}

			yield return null;
		}

		startSearchCR ();
		// If the wait ended with no target, a living unit walks on instead.
		if (_myTarget == null && _myCurHP > 0) 
		{
			setStatus (eCharacterStatus.Move);
		}

		NextState ();
	}

	protected virtual IEnumerator DelayAfterState()
	{
		checkDeath ();

		_myVelocity = Vector3.zero;
		float myDelayTime = _myCharDt.getAttackAfterDelay () + Random.Range(0f, _myCharDt.getAttackDelayRandom());
		while (getStatus () == eCharacterStatus.DelayAfter) 
		{
			myDelayTime -= Time.deltaTime;
			if (myDelayTime <= 0) 
			{
				setStatus (eCharacterStatus.Delay);
			}

			yield return null;
		}

		startSearchCR ();
		if (_myTarget == null && _myCurHP > 0) 
		{
			setStatus (eCharacterStatus.Move);
		}

		// Team1 melee units go to Wait after each attack. With no target they first try a wider
		// search at five times the attack range, which also sets the move direction.
		if ((int)_myTeam == (int)eTeam.Team1 && _attackType.Equals("Melee")) 
		{
			if (_myTarget != null) 
			{
				setStatus (eCharacterStatus.Wait);
			}
			else
			{
				searchLRTarget ();
				setStatus (eCharacterStatus.Wait);
			}
		}

		NextState ();
	}

	protected virtual IEnumerator WaitState()
	{
		checkDeath ();

		_myVelocity = Vector3.zero;
		while (getStatus () == eCharacterStatus.Wait) 
		{
			startSearchCR ();
			if (_myTarget != null) 
			{
				tDistanceInWait = Mathf.Abs (_myTransform.position.x - _myTarget._myTransform.position.x);
				// A target within 1.5 times the attack range (3 units for range 2) is attacked
				// after a delay. A farther target makes the unit face it and go to Idle, which
				// then turns into Move.
				if (tDistanceInWait < _attackRange * 1.5f) 
				{
					setStatus (eCharacterStatus.Delay);
				}
				else
				{
					if ((_myTransform.position.x - _myTarget._myTransform.position.x) > 0) 
					{
						_moveDir = eMoveDir.Left;
					} 
					else 
					{
						_moveDir = eMoveDir.Right;
					}
					setStatus (eCharacterStatus.Idle);
				}
			}
			else
			{
				// With no target, the unit heads left while base attackers exist and heads right
				// otherwise.
				if (GameSceneClass._gMGGame._gTeamManager.isBaseAttackers () == true) 
				{
					_moveDir = eMoveDir.Left;
				}
				else
				{
					_moveDir = eMoveDir.Right;
				}

				setStatus (eCharacterStatus.Move);
			}

			yield return null;
		}
		NextState ();
	}

	protected virtual IEnumerator AttackState()
	{
		checkDeath ();
		// Resets this unit's hit counter so the new swing can land its full hit count. The attack
		// count is used by subclasses.
		_myHitCurCount = 0;
		_atkCount++;

		if (_myTarget != null) 
		{
			changeDirectionInAttack ();
		}

		while (getStatus () == eCharacterStatus.Attack) 
		{
			yield return null;
		}
		// The melee collider is switched off on leaving the state, even if the Attack_End event
		// never fired.
		MeleeAttack (false);

		NextState ();
	}

	protected virtual IEnumerator AttackAddState()
	{
		checkDeath ();
		_myHitCurCount = 0;
		_atkCount = 0;

		if (_myTarget != null) 
		{
			changeDirectionInAttack ();
		}

		while (getStatus () == eCharacterStatus.AttackAdd) 
		{
			yield return null;
		}
		MeleeAttack (false);

		NextState ();
	}
						
	protected virtual IEnumerator DamageState()
	{
		checkDeath ();

		while (getStatus () == eCharacterStatus.Damage) 
		{
			yield return null;
		}
			
		NextState ();
	}

	protected virtual IEnumerator DeathAwayState()
	{
		// The integer overload of Random.Range gives 10 to 14. The launch goes away from the
		// facing direction. For example, 12 with rate 0.5 while facing right gives a velocity of
		// (-6, 12).
		float rdnVal = Random.Range (10, 15);
		_myVelocity = new Vector3 (rdnVal * _myTransform.localScale.x * -1 * _deathAwayRate, rdnVal * 2 * _deathAwayRate, 0);

		while (getStatus () == eCharacterStatus.DeathAway) 
		{
			_myVelocity = new Vector3(_myVelocity.x, _myVelocity.y + Environments._gravity * Time.deltaTime, _myVelocity.z);

			// Once the unit is falling and back at or below its spawn height, the fall ends in
			// Death.
			if (_myVelocity.y <= 0) 
			{
				if (_myTransform.position.y <= _myGeneratedYPos) 
				{
					setStatus(eCharacterStatus.Death);
				}
			}

			yield return null;
		}
		NextState ();
	}

	protected virtual IEnumerator DeathState()
	{
		sendDeathMsg ();

		if (!(this is CONHero)) 
		{
			// Non-heroes keep half of their horizontal speed and bounce upward with half of their
			// falling speed. Heroes stop at once.
			_myVelocity = new Vector3 (_myVelocity.x * 0.5f, _myVelocity.y * -0.5f, 0);
		}
		else
		{
			_myVelocity = Vector3.zero;
		}

		// The countdown uses the Death animation's length, or 1.5 seconds if that animation is
		// missing.
		float leftTime = 1.5f;
		var tAnimation = _myAnimation.skeleton.data.FindAnimation (_myStatus.ToString ());
		if (tAnimation != null) 
		{
			leftTime = tAnimation.duration;
		}

		while (getStatus () == eCharacterStatus.Death) 
		{
			leftTime -= Time.deltaTime;

			if (_myVelocity.x != 0) 
			{
				_myVelocity = new Vector3(_myVelocity.x, _myVelocity.y + Environments._gravity * Time.deltaTime, _myVelocity.z);
			}

			if (_myVelocity.x != 0 && _myVelocity.y <= 0) 
			{
				if (_myTransform.position.y <= _myGeneratedYPos) 
				{
					_myVelocity = Vector3.zero;
				}
			}

			if (leftTime <= 0) 
			{
				if (this is CONHero) 
				{
					// When the countdown ends, a hero is reported to the hero manager before the
					// character is deactivated.
					GameSceneClass._gMGGame._gHeroManager.heroDead ((CONHero)this, _myTeam);
				}
				setActive(false);
			}

			yield return null;
		}

		NextState ();
	}

	protected virtual IEnumerator DamageOutState()
	{
		// Out states wait one frame and then move on: DamageOut goes to Move, CatchOut and StunOut
		// go to Idle, and SkillOut goes to DelayAfter.
		yield return null;

		setStatus (eCharacterStatus.Move);
		NextState ();
	}



	protected virtual IEnumerator CatchState()
	{
		while (getStatus () == eCharacterStatus.Catch) 
		{
			yield return null;
		}

		NextState ();
	}

	protected virtual IEnumerator CatchOutState()
	{
		yield return null;

		setStatus (eCharacterStatus.Idle);
		NextState ();
	}

	protected virtual IEnumerator StunState()
	{
		// The stun effect is spawned half a unit above the HP-bar height and parented so it
		// follows the unit. It is detached and returned to the pool when the stun ends.
		_tempEff = GameSceneClass._gMGPool.createObj (ePrefabs.Fx_Stun, new Vector3 (_myTransform.position.x, _myTransform.position.y + _charConfigDt.HPBarPos + 0.5f, _myTransform.position.z)) as CONEffect;
		_tempEff.transform.parent = _myTransform;

		checkDeath ();
		while (getStatus () == eCharacterStatus.Stun) 
		{
			yield return null;
		}
		_tempEff.transform.parent = null;
		_tempEff.setActive (false);

		NextState ();
	}

	protected virtual IEnumerator StunOutState()
	{
		yield return null;

		setStatus (eCharacterStatus.Idle);
		NextState ();
	}

	protected virtual IEnumerator SkillReadyState()
	{
		checkDeath ();

		_myVelocity = Vector3.zero;
		Global.playParticle (ePrefabs.Fx_Skill, _myTransform.position);
		while (getStatus () == eCharacterStatus.SkillReady) 
		{
			yield return null;
		}
		NextState ();
	}

	protected virtual IEnumerator SkillState()
	{
		_bSkillShot = false;
		while (getStatus () == eCharacterStatus.Skill) 
		{
			yield return null;
		}
		NextState ();
	}

	protected virtual IEnumerator InvincibleState()
	{
		_bSkillShot = false;
		while (getStatus () == eCharacterStatus.Invincible) 
		{
			yield return null;
		}

		NextState ();
	}

	protected virtual IEnumerator SummonState()
	{
		_bSkillShot = false;
		while (getStatus () == eCharacterStatus.Summon) 
		{
			yield return null;
		}

		NextState ();
	}

	protected virtual IEnumerator CureState()
	{
		_bSkillShot = false;
		while (getStatus () == eCharacterStatus.Cure) 
		{
			yield return null;
		}

		NextState ();
	}
		
	protected virtual IEnumerator SkillOutState()
	{
		yield return null;
		setStatus (eCharacterStatus.DelayAfter);

		NextState ();
	}

	protected void NextState()
	{
		_sb.Remove (0, _sb.Length);
		_sb.Append (getStatus ().ToString ());
		_sb.Append ("State");

		changeAnimation (getStatus ());

		// The lookup uses the runtime type with non-public instance binding, so each status
		// reached needs a matching protected "<Status>State" method. The animation for the new
		// status starts before its coroutine does.
		MethodInfo theMethod = this.GetType ().GetMethod (_sb.ToString (), BindingFlags.NonPublic | BindingFlags.Instance);
		StartCoroutine((IEnumerator)theMethod.Invoke(this, null));
	}

	protected void setMoveSpeed()
	{
		if (_myTeam == eTeam.Team1) 
		{
			// Team1 walks right and Team2 walks left at the current move speed.
			if (_myVelocity != new Vector3 (_myCharDt.getMoveSpeed (), 0, 0)) 
			{
				_myVelocity = new Vector3 (_myCharDt.getMoveSpeed (), 0, 0);
			}
		}
		else if(_myTeam == eTeam.Team2)
		{
			if (_myVelocity != new Vector3 (_myCharDt.getMoveSpeed () * -1, 0, 0)) 
			{
				_myVelocity = new Vector3 (_myCharDt.getMoveSpeed () * -1, 0, 0);
			}
		}
	}

	protected void setMoveSpeedByDir()
	{
		if (_moveDir == eMoveDir.Right) 
		{
			_myVelocity = new Vector3 (_myCharDt.getMoveSpeed (), 0, 0);
		} 
		else if(_moveDir == eMoveDir.Left)
		{
			_myVelocity = new Vector3 (_myCharDt.getMoveSpeed () * -1, 0, 0);
		}
	}

	protected void moveDirection()
	{
		// The unit faces the way it moves by flipping its x scale. Zero velocity keeps the current
		// facing.
		if (_myVelocity.x < 0) 
		{
			if (_myTransform.localScale.x != -1) 
			{
				_myTransform.localScale = new Vector3 (-1, 1, 1);
			}
		} 
		else if (_myVelocity.x > 0) 
		{
			if (_myTransform.localScale.x != 1) 
			{
				_myTransform.localScale = new Vector3 (1, 1, 1);
			}
		}
	}

	protected void changeDirectionInAttack()
	{
		// The unit turns to face its target; if both share the same x, the facing does not change.
		if ((_myTarget._myTransform.position.x - _myTransform.position.x) < 0) 
		{
			if (_myTransform.localScale.x != -1) 
			{
				_myTransform.localScale = new Vector3 (-1, 1, 1);
			}
			return;
		}
		if ((_myTarget._myTransform.position.x - _myTransform.position.x) > 0) 
		{
			if (_myTransform.localScale.x != 1) 
			{
				_myTransform.localScale = new Vector3 (1, 1, 1);
			}
			return;
		}
	}

	protected void checkCurMoveDir()
	{
		if (getStatus () != eCharacterStatus.Wait) 
		{
			if (_moveDir == eMoveDir.Right) 
			{
				// Units patrol between base x + 3.5 and base x + 20, reversing direction and going
				// Idle at either edge, except while in Wait.
				if (_myTransform.position.x > GameSceneClass._gMGGame._gStageManager._baseEn [0]._myTransform.position.x + 20f) 
				{
					_moveDir = eMoveDir.Left;
					setStatus (eCharacterStatus.Idle);
				}
			} 
			else if (_moveDir == eMoveDir.Left) 
			{
				if (_myTransform.position.x < GameSceneClass._gMGGame._gStageManager._baseEn [0]._myTransform.position.x + 3.5f) 
				{
					_moveDir = eMoveDir.Right;
					setStatus (eCharacterStatus.Idle);
				}
			}
		}
	}

	protected void startNearTargetSearch()
	{
		if (_myTarget != null) 
		{
			tDistanceInMove = Mathf.Abs (_myTransform.position.x - _myTarget._myTransform.position.x);
			// Uses the same 1.5 times attack-range threshold as WaitState. Outside it, the unit
			// searches again at five times the attack range.
			if (tDistanceInMove < _attackRange * 1.5f) 
			{
				setStatus (eCharacterStatus.Delay);
			}
			else
			{
				searchLRTarget ();
			}
		}
		else
		{
			searchLRTarget ();
		}
	}
	private void searchLRTarget()
	{
		var retEn = GameSceneClass._gMGGame._gTeamManager.findSingleTargetNear (_myOppoTeam, _attackRange * 5f, getCenter (), _attackType);
		if (retEn != null) 
		{
			_myTarget = retEn;
			_myTargetChar = _myTarget as CONCharacter;

			if ((_myTransform.position.x - _myTarget._myTransform.position.x) > 0) 
			{
				_moveDir = eMoveDir.Left;
			} 
			else 
			{
				_moveDir = eMoveDir.Right;
			}
		}
	}

	private void sendDeathMsg()
	{
		sGSD msgData = default(sGSD);
		msgData._msg = eMsg.CharacterDeath;
		// The message is stamped with real time since startup, so slowed game time does not change
		// the timestamp.
		msgData._msgTime = Time.realtimeSinceStartup;
		msgData._senderEn = this;
		msgData._senderObj = _myKind;
		msgData._senderTeam = _myTeam;

		MGGameStatistics.instance.sendMessage (msgData);
	}
}
