using UnityEngine;

// Base of everything fired: takes the target point, hit data and team and switches its attack box on.
// The subclasses give the flight (_myVelocity) and what a hit does (attackSuccess).
public class CONProjectile : CONEntity
{
    public Vector3 _myTargetPos;

    public virtual void shoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    {
        launch(targetVec, inTeam, inData);
    }

    public virtual void shootWide(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff, Vector2 inCenter, Vector2 inSize)
    {
        launch(targetVec, inTeam, inData);
    }

    public virtual void shootWide(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff, Vector2 inCenter, Vector2 inSize, float lifeTime)
    {
        launch(targetVec, inTeam, inData);
    }

    void launch(Vector3 targetVec, eTeam inTeam, BaseHitData inData)
    {
        _myTargetPos = targetVec;
        _hitData = inData;
        _myHitCurCount = 0;
        setTeam(inTeam);

        if (_attackColliderObj != null)
        {
            _attackColliderObj.SetActive(true);
        }
    }

    // An arc that meets _myTargetPos at the horizontal speed inXVel; the caller adds gravity each frame.
    protected void throwToTarget(float inXVel)
    {
        Vector3 pos = _myTransform.position;
        float flyTime = Mathf.Max(Mathf.Abs(_myTargetPos.x - pos.x) / inXVel, 0.1f);
        float yVel = (_myTargetPos.y - pos.y) / flyTime - Environments._gravity * flyTime * 0.5f;
        _myVelocity = new Vector3((_myTargetPos.x - pos.x < 0f ? -1f : 1f) * inXVel, yVel, 0f);
    }

    protected void addGravity()
    {
        _myVelocity = new Vector3(_myVelocity.x, _myVelocity.y + Environments._gravity * Time.deltaTime, _myVelocity.z);
    }
}
