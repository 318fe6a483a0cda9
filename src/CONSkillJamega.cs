/*
 * Hero skill that, 0.6 seconds after the Skill_Shoot event, fires a wide-area hit at the screen
 * center, chained to a purple damage-over-time effect. The hit data is a Normal hit with zero
 * knock-back linked to the dot data, built once in Awake. EventToSkill fires once per cast through
 * the hero's _bSkillShot flag. activeSkill starts skill00 by name, which starts deathKick;
 * deathKick computes power, spawns the pooled area attack and calls skillDone.
 */
using UnityEngine;
using System.Collections;

public class CONSkillJamega : CONSkill
{
	public KnockBackData _kbData;
	public DotHitData _dhData;
	public Vector2 _colCenter;
	public float _colWidth = 0f;
	public float _dotTime = 0f;
	public float _attackDotRate = 0f;
	public float _attackDotRatePerSkillLv = 0f;
	public float _addAtkDmgRate = 0f;
	public float _addAtckAddRate = 0f;
	public float _addAtkExploRange = 0f;

	public override void Awake()
	{
		base.Awake();

		createHitData();
	}

	void createHitData()
	{
		_kbData = new KnockBackData();
		_dhData = new DotHitData();

		// KnockBackData is used here with type Normal and a 0 distance. The dot is linked as its
		// Exit follow-up.
		_kbData._hitType = eHitType.Normal;
		_kbData._knockBackDist = 0f;
		_kbData._hitMaxCount = _hitMaxCount;
		_kbData._nextData._nextType = eNextHit.Exit;
		_kbData._nextData._nextData = _dhData;

		_dhData._hitType = eHitType.Dot;
		// _dotTime is read once at Awake, so setting it later does not change the dot.
		_dhData._dotDurTime = _dotTime;
		_dhData._hitColor = eHitColor.Purple;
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
			MGSound._instance.playEff("effect_hero_skillMagic", 1f, false);
			activeSkill(0, true);
			_myCONHero._bSkillShot = true;
		}
	}

	public override void activeSkill(int idx, bool bOnOff)
	{
		_sb.Remove(0, _sb.Length);
		_sb.AppendFormat("skill0{0}", idx);
		StartCoroutine(_sb.ToString());
	}

	IEnumerator skill00()
	{
		// skill00 only hands off; the hit waits in deathKick, which is started by name.
		StartCoroutine("deathKick");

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
		return eHitType.Dot;
	}

	IEnumerator deathKick()
	{
		yield return new WaitForSeconds(0.6f);
		// The per-level rate here is _attackDotRatePerSkillLv. With power 100, skill damage 120
		// and rate 30, the hit gets 100 * 1.5 = 150.
		_kbData._attackPower = new sAttackPower
			(
				_myCONHero.getAttackPower()._pPower * (_myCONHero.getSkillDamage() * 0.01f + _attackDotRatePerSkillLv * 0.01f), 
				_myCONHero.getAttackPower()._mPower * (_myCONHero.getSkillDamage() * 0.01f + _attackDotRatePerSkillLv * 0.01f)

			);


		// The area is a square of side _colWidth around _colCenter.
		CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, Environments._screenCenter);

		((CONWAatk)arrEn).shootWide
			(Environments._screenCenter,
			_myCONHero._myTeam, 
			_kbData, 
			ePrefabs.Fx_MonkSkill,
			new Vector2(_colCenter.x, _colCenter.y), 
			new Vector2(_colWidth, _colWidth));

		// skillDone comes only after the 0.6 second delay and the hit.
		skillDone();
	}
}
