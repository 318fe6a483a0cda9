using System.Collections.Generic;

// Jamega's shot: an arrow that jumps from the enemy it hit to another one nearby until its hits run out.
public class CONBouncingProjectile : CONArrow
{
    public float _bounceRange = 6f;

    CONEntity _lastHitEn;
    List<CONEntity> _nextTargetList = new List<CONEntity>();

    public override void OnCustomCollision(UCCollider2D inOppoCol)
    {
        base.OnCustomCollision(inOppoCol);
        _lastHitEn = inOppoCol._myEn;
    }

    public override void attackSuccess()
    {
        base.attackSuccess();

        if (!_myGameObject.activeSelf)
        {
            return;
        }

        GameSceneClass._gMGGame._gTeamManager.findMultiRndTarget(_myOppoTeam, _bounceRange, _myTransform.position, 3, _nextTargetList);
        for (int i = 0; i < _nextTargetList.Count; i++)
        {
            if (_nextTargetList[i] != _lastHitEn)
            {
                _myTargetPos = _nextTargetList[i].getCenter();
                throwToTarget(_xVel);
                return;
            }
        }
        setActive(false);
    }
}
