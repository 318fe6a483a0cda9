/*
 * A ranged character whose attack plays a storm effect at _targetPos. After 0.1 seconds it spawns
 * a pooled wide-area hit there with no blast effect. The hit data is built once in Awake and its
 * power is refreshed on every attack.
 */
using UnityEngine;
using System.Collections;

public class CONYellowStorm : CONCharacter
{
    StunHitData _shData;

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
        _shData = new StunHitData();
        _shData._hitType = eHitType.Normal;
        _shData._hitColor = eHitColor.None;
        _shData._stunTime = 0.0f;
        _shData._nextData._nextType = eNextHit.None;
    }

    protected override void RangeAttack()
    {
        // Each of the three tiers sets the stun time to 0.0, the same value createHitData gives
        // it.
        if (_myKind.Equals(ePrefabs.YellowStorm1)) _shData._stunTime = 0.0f;
        else if (_myKind.Equals(ePrefabs.YellowStorm2)) _shData._stunTime = 0.0f;
        else if (_myKind.Equals(ePrefabs.YellowStorm3)) _shData._stunTime = 0.0f;

        // Power and maximum hit count come from current stats and the base _hitData.
        _shData._attackPower = new sAttackPower(getAttackPower());
        _shData._hitMaxCount = _hitData._hitMaxCount;

        Global.playParticle(ePrefabs.Fx_YellowStorm, _targetPos);
        // Started by name, so the string must match stormShot.
        StartCoroutine("stormShot");
    }

    IEnumerator stormShot()
    {
        yield return new WaitForSeconds(0.1f);

        CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _targetPos);

        ((CONWAatk)arrEn).shoot(_targetPos, _myTeam, _shData, ePrefabs.None);
    }

}
