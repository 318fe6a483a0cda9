/*
 * Hero skill that, on the Skill_Shoot event, fires one wide-area slow centered on the hero and
 * then shakes the main camera. Slow time and rate come from public fields read once in Awake, with
 * the rate given in percent. EventToSkill allows one shot per cast through the hero's _bSkillShot
 * flag. activeSkill starts skill00 by name, which sets attack power, spawns the pooled area
 * attack, calls skillDone and starts earthQuake.
 */
using UnityEngine;
using System.Collections;

public class CONSkillIonmask : CONSkill
{
	bool _bMoveDone;
	SlowHitData _shData = null;
	public float _slowTime;
	public float _slowRate;
	public float _exploRange;
	public Vector2 _exploCenter;
	public int _addAtkCount = 0;
	public float _addAtkExploRange = 0f;
	public float _addAtkDmgRate = 0f;
	public float _addAtckAddRate = 0f;

	public override void Awake()
	{
		base.Awake();

		createHitData();
	}

	void createHitData()
	{
		_shData = new SlowHitData();
		_shData._hitType = eHitType.Slow;
		_shData._slowTime = _slowTime;
		// The rate is a percent, so -30 becomes -0.3. Both fields are copied at Awake; later
		// changes to _slowTime or _slowRate are not seen.
		_shData._slowVelRate = _slowRate / 100f;
		_shData._hitMaxCount = _hitMaxCount;
	}

	public override void OnEnable()
	{
		base.OnEnable();

		_myCONHero._mySkillDetectRange = _skillDetectRange;
	}

	public override void EventToSkill(Spine.TrackEntry trackEntry, Spine.Event e)
	{
		base.EventToSkill(trackEntry, e);

		eCharacterStatus status = _myCONHero.getStatus();
		if(status != eCharacterStatus.Skill)
		{
			return;
		}
		else if(e.Data.Name.Equals("Skill_Shoot") && !_myCONHero._bSkillShot)
		{
			MGSound._instance.playEff("effect_hero_skillMelee", 1f, false);
			activeSkill(0, true);
			_myCONHero._bSkillShot = true;
		}
	}

	public override void activeSkill(int idx, bool bOnOff)
	{
		_sb.Remove(0, _sb.Length);
		_sb.AppendFormat("skill0{0}", idx);
		StartCoroutine(_sb.ToString());

		// Set after the coroutine starts. StartCoroutine has already run skill00 up to its first
		// yield before this line.
		_bMoveDone = false;
	}

	IEnumerator skill00()
	{
		// Hit power is the hero's power times (skill damage + per-level rate) / 100.
		_shData._attackPower = new sAttackPower
			(
				_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f),
				_myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackRatePerSkillLv * 0.01f)

			);

		CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myCONHero.getCenter());

		((CONWAatk)arrEn).shootWide
			(_myCONHero.getCenter(),
			_myCONHero._myTeam, 
			_shData, 
			ePrefabs.Fx_Smash,
			_exploCenter, 
			new Vector2(_exploRange, _exploRange));

		skillDone();

		StartCoroutine(earthQuake());
		yield return null;
	}

	IEnumerator skill01()
	{
		yield return null;
	}

	IEnumerator skill02()
	{
		yield return null;
	}

	public override eHitType getSkillType()
	{
		return eHitType.StatUpDown;
	}


	IEnumerator earthQuake()
	{
		yield return new WaitForSeconds(0.1f);
		float duration = 0.5f;
		float factor = 1.0f;

		// Saved so the camera can be put back once the shake ends.
		Vector3 originPos = GameSceneClass._gMainCamTs.position;
		var deltaY = GameSceneClass._gMainCamTs.position.y;

		while (duration > 0f)
		{
			duration -= Time.deltaTime;
			factor -= Time.deltaTime * 2f;
			// Each frame, x gets a random offset within factor, y gets the start y plus an offset,
			// and z is set to -10. Factor falls 2 per second, from 1 to 0 over the 0.5 seconds, so
			// the shake fades.
			GameSceneClass._gMainCamTs.position = new Vector3((Random.insideUnitSphere * factor).x, deltaY + (Random.insideUnitSphere * factor).y, -10f);

			yield return null;
		}

		// Restores the saved position, including its original x and z.
		GameSceneClass._gMainCamTs.position = originPos;
	}
}
