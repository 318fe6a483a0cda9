using UnityEngine;

// The stone or bomb a monster catapult throws (CatapuIt_Bomb, CatapuIt_FireStone, Minion_Bomb):
// an arc to the target point that bursts into a blast on a hit or where it comes down.
public class CONCatapuItBomb : CONProjectile
{
    public float _xVel = 8f;

    public override void shoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    {
        base.shoot(targetVec, inTeam, inData, inEff);
        throwToTarget(_xVel);
    }

    public override void Update()
    {
        base.Update();
        addGravity();

        if (_myVelocity.y < 0f && _myTransform.position.y <= _myTargetPos.y)
        {
            blast();
        }
    }

    public override void attackSuccess()
    {
        base.attackSuccess();
        blast();
    }

    void blast()
    {
        if (!_myGameObject.activeSelf)
        {
            return;
        }

        CONEntity blastEn = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myTransform.position);
        ((CONWAatk)blastEn).shoot(_myTransform.position, _myTeam, _hitData, ePrefabs.Fx_BombBlast);
        setActive(false);
    }
}
