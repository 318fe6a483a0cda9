/*
 * Defines the hit payloads that attacks hand to what they hit. The serializable base holds the hit
 * type, color, attack and heal power, a maximum hit count and an optional chained follow-up hit.
 * Subclasses add a duration or size for stun, slow, knockback, catch, stat change, airborne,
 * invincible and damage-over-time effects. sNextHitData links a hit to the next one by type, data
 * and time, so hits can chain through references.
 */
using UnityEngine;


/// <summary>
/// 피격에 관한 기본단위 
/// </summary>
[System.Serializable]
public class BaseHitData
{
    public eHitType _hitType;

    public eHitColor _hitColor;

    public sAttackPower _attackPower;

    public sHealPower _healPower;

    public int _hitMaxCount;

    public sNextHitData _nextData;

    /// <summary>
    /// Resets every field through initData. Subclass constructors with no arguments run this first,
    /// so they start as a Normal hit with one maximum hit and no chained hit.
    /// </summary>
    public BaseHitData()
    {
        initData();
    }

    /// <summary>
    /// Does not set _hitColor or _nextData, which keep their type defaults.
    /// </summary>
    public BaseHitData(sAttackPower inPower, int hitMCount)
    {
        _hitType = eHitType.Normal;
        _attackPower = inPower;
        _healPower = sHealPower.zero;
        _hitMaxCount = hitMCount;

    }

    public BaseHitData(sNextHitData inNextData)
    {
        _hitType = eHitType.Normal;
        _attackPower = sAttackPower.zero;
        _healPower = sHealPower.zero;
        _hitMaxCount = 1;

        _nextData = inNextData;
    }

    /// <summary>
    /// Copies everything except _hitColor. The struct _nextData is copied by value, but the
    /// BaseHitData it points to is shared with inData.
    /// </summary>
    public void dupeData(BaseHitData inData)
    {

        _hitType = inData._hitType;
        _attackPower = inData._attackPower;
        _healPower = inData._healPower;
        _hitMaxCount = inData._hitMaxCount;

        _nextData = inData._nextData;
    }

    public void initData()
    {
        _hitType = eHitType.Normal;
        _hitColor = eHitColor.None;
        _attackPower = sAttackPower.zero;
        _healPower = sHealPower.zero;
        _hitMaxCount = 1;

        // Only the chained type is reset here; the chained data reference and time keep whatever
        // they held.
        _nextData._nextType = eNextHit.None;
    }

}

/// <summary>
/// 기절 상태의 피격정보
/// </summary>
public class StunHitData : BaseHitData
{
    public float _stunTime;

    public StunHitData()
    {

    }
}

/// <summary>
/// 감속 상태의 피격정보
/// </summary>
public class SlowHitData : BaseHitData
{
    public float _slowTime;
    public float _slowVelRate;

    public SlowHitData()
    {
        // Defaults: a one-second slow with a rate of 0.5.
        _slowTime = 1.0f;
        _slowVelRate = 0.5f;
    }
}

/// <summary>
/// 넉백 상태의 피격정보
/// </summary>
public class KnockBackData : BaseHitData
{
    public float _knockBackDist;

    public KnockBackData()
    {
    }
}

/// <summary>
/// 잡힌 상태의 피격정보
/// </summary>
public class CatchData : BaseHitData
{
    public float _catchTime;

    public CatchData()
    {
        // Runs after the base constructor's initData has set Normal, so a catch hit ends with the
        // Catch type.
        _hitType = eHitType.Catch;
    }

}

/// <summary>
/// 스텟상승/감소 상태의 피격정보
/// </summary>
public class StatBDData : BaseHitData
{
    public float _duration;
    public sDeltaStat _myDeltaStat;

    public StatBDData()
    {

        _duration = 1.0f;
        _myDeltaStat = new sDeltaStat();

    }

}


/// <summary>
/// 에어본상태의 피격정보
/// </summary>
public class AirBorneData : BaseHitData
{
    public float _durTime;

    public AirBorneData()
    {
    }
}

/// <summary>
/// 무적상태의 피격정보
/// </summary>
public class InvincibleData : BaseHitData
{
    public float _duration;

    public InvincibleData()
    {

    }
}

/// <summary>
/// Assigning this struct copies its three fields, but _nextData still refers to the same
/// BaseHitData object.
/// </summary>
public struct sNextHitData
{
    public eNextHit _nextType;
    public BaseHitData _nextData;
    public float _nextTime;

    public sNextHitData(sNextHitData indata)
    {
        _nextType = indata._nextType;
        _nextData = indata._nextData;
        _nextTime = indata._nextTime;
    }

}


public class DotHitData : BaseHitData
{
    public float _dotDurTime;

    public DotHitData()
    {
        _dotDurTime = 0.0f;
    }
    /// <summary>
    /// Copies only attack power, maximum hit count, duration and chained hit, and forces the Dot
    /// type. Heal power and color keep their current values.
    /// </summary>
    public void dupe(DotHitData inData)
    {
        _attackPower = inData._attackPower;
        _hitMaxCount = inData._hitMaxCount;
        _hitType = eHitType.Dot;
        _dotDurTime = inData._dotDurTime;

        _nextData = inData._nextData;
    }
}
