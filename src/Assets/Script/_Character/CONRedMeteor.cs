/*
 * A ranged character whose attack plays a meteor effect at _targetPos. After 0.667 seconds it
 * spawns a pooled wide-area hit there, carrying red hit data built once in Awake.
 */
using UnityEngine;
using System.Collections;

public class CONRedMeteor : CONCharacter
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

        // Each enable resets the character to Idle and moves on to its next state.
        setStatus(eCharacterStatus.Idle);
        NextState();
    }

    void createHitData()
    {
        _shData = new StunHitData();
        _shData._hitType = eHitType.Normal;
        _shData._hitColor = eHitColor.Red;
        _shData._nextData._nextType = eNextHit.None;
    }

    protected override void RangeAttack()
    {
        // Power and maximum hit count are copied from current stats and the base _hitData on every
        // attack.
        _shData._attackPower = new sAttackPower(getAttackPower());
        _shData._hitMaxCount = _hitData._hitMaxCount;

        Global.playParticle(ePrefabs.Fx_Meteor, _targetPos);

        // The coroutine is started by name, so the string must match the method name.
        StartCoroutine("meteorShot");
    }

    IEnumerator meteorShot()
    {
        yield return new WaitForSeconds(0.667f);

        CONEntity arrEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _targetPos);

        ((CONWAatk)arrEn).shoot(_targetPos, _myTeam, _shData, ePrefabs.Fx_MeteorBlast);
    }



}
