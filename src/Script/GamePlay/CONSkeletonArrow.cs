/*
 * Fires an arrow on a gravity arc and turns its sprite to follow its velocity each frame. Once the
 * arrow has passed the target x in its direction of travel and is at or below the target height
 * while falling, it stops. If a broken-arrow prefab is set, one is spawned with the arrow's scale
 * and rotation, and then the arrow deactivates. Hits also deactivate it once the hit count reaches
 * the maximum.
 */
using UnityEngine;
using JsonFx.Json;


public class CONSkeletonArrow : CONProjectile
{
    public float _xVel = 20f;

    /// <summary>
    /// Set when the arrow lands. It stops the rotation and landing checks until the next shoot
    /// clears it.
    /// </summary>
    bool    _bStop;
    /// <summary>
    /// Prefab spawned where the arrow lands. Setting it to None skips the spawn.
    /// </summary>
    ePrefabs _broken;

    public override void Awake()
    {
        base.Awake();
        _broken         = ePrefabs.BrokenArrowSkeleton;
    }
    
	// Use this for initialization
	public override void OnEnable () {
		base.OnEnable();
        _myTargetLv = eTargetLevel.BaseOnly;
	}
    
    protected override void cleanUpOnDisable()
    {
        base.cleanUpOnDisable();
    }

    public override void Update() 
    {
        base.Update(); 
        _myVelocity = new Vector3(_myVelocity.x, _myVelocity.y + Environments._gravity * Time.deltaTime, _myVelocity.z);
        // Gravity is still applied after landing. Only the rotation and position checks are
        // skipped.
        if( _bStop ) return;

        rotateAngle();
        checkMyPosition();
    }

    void checkMyPosition()
    { 
        bool tempbCol = false;

        // A sprite angle between 90 and 270 degrees means the arrow points left, so it has passed
        // the target when its x is at or below the target x. Otherwise it points right and must
        // reach or pass the target x.
        if (_mySpriteTs.rotation.eulerAngles.z >= 90 && _mySpriteTs.rotation.eulerAngles.z < 270)
        {
            if (_myTransform.position.x <= _myTargetPos.x)
            {
                tempbCol = true;
            }
        }
        else
        {
            if (_myTransform.position.x >= _myTargetPos.x)
            {
                tempbCol = true;
            }
        }

        if( _myTransform.position.y <= _myTargetPos.y && !_bStop && _myVelocity.y < 0.0f )
        {
            if ( tempbCol == true )
            {
                _bStop = true;
                _myVelocity = Vector3.zero;

                if( _broken != ePrefabs.None )
                {
                    CONEntity tempEnt   = GameSceneClass._gMGPool.createObj(_broken, _myTransform.position);

                    // The broken piece copies the sprite's scale and rotation so it lies at the
                    // angle the arrow landed.
                    tempEnt._myTransform.localScale = _mySpriteTs.localScale;
                    tempEnt._myTransform.rotation = _mySpriteTs.rotation;
                    tempEnt._myTransform.localRotation = _mySpriteTs.localRotation;
                }

                setActive(false);
            }
        }
    }    

    public override void shoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    { 
        base.shoot(targetVec, inTeam, inData, inEff);
        _hitData    = inData;
        setTeam(inTeam);
        _myTargetPos = targetVec;
        _attackColliderObj.SetActive(true);

        float dir = 1.0f;

        if (_myTargetPos.x - getCenter().x < 0) { dir = -1.0f; }
        // Vertical speed comes from Global.getYvel, here with the arrow's center first and the
        // target x second, at the arrow's horizontal speed.
        _myVelocity = new Vector3(dir * _xVel, Global.getYvel(getCenter().x, targetVec.x, _xVel), 0);

        // Aligns the sprite right away so it faces the launch direction on the first frame.
        rotateAngle();

        _bStop = false;
    }

    void rotateAngle()
    {
        float angle = Mathf.Atan2(_myVelocity.y, _myVelocity.x);
        // Converts radians to degrees. Example: a velocity of (20, 20) gives atan2 = π/4, which is
        // 45 degrees.
        float angleWithDegree = 57.29578f * angle;
        Quaternion rotVec = Quaternion.AngleAxis(angleWithDegree, Vector3.forward);
        _mySpriteTs.localRotation = rotVec;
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
