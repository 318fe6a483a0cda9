using UnityEngine;

// An arrow: flies in an arc to the target point, hits through its attack box and is gone after its hits or a miss.
public class CONArrow : CONProjectile
{
    public float _xVel = 20f;

    public override void shoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    {
        base.shoot(targetVec, inTeam, inData, inEff);
        throwToTarget(_xVel);
    }

    public override void Update()
    {
        base.Update();
        addGravity();

        // fallen below the target point: missed
        if (_myVelocity.y < 0f && _myTransform.position.y < _myTargetPos.y - 1f)
        {
            setActive(false);
        }
    }

    public override void attackSuccess()
    {
        base.attackSuccess();

        if (_myHitCurCount >= getMaxHit())
        {
            setActive(false);
        }
    }
}
