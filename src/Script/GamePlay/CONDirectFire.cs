/*
 * Moves a projectile straight along x at _xVel and deactivates it when it leaves the main camera's
 * horizontal view. shoot fires it level, and a Fx_IceBlast effect makes it hit all target levels
 * and spawn an ice-blast area attack on each hit. rotateShoot fires it the same way but spins the
 * transform at a constant rate. OnEnable resets the target level to base-only on each enable, so
 * an earlier ice-blast setting does not carry over to the next use. Hits deactivate it once the
 * hit count reaches the maximum.
 */
using UnityEngine;
using JsonFx.Json;

public class CONDirectFire : CONProjectile
{
    /// <summary>
    /// World-space x of the right and left edges of the main camera view. firstUpdate fills these
    /// in.
    /// </summary>
    public float maxX;
    public float minX;

    public float _xVel = 10.0f;
    
    private float _rotSpeed;
    private float _myAngle;
    private float _rotAcSpeed;
    Quaternion _myQ;

    bool _bRotate;
    bool _bFxIceBlast;

    protected override void firstUpdate()
    {
        base.firstUpdate();

        // Viewport x 1 is the right edge of the screen and x 0 is the left edge.
        maxX = GameSceneClass._mainCam.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;
        minX = GameSceneClass._mainCam.ViewportToWorldPoint(new Vector3(0, 0, 0)).x;
    }
    
	// Use this for initialization
	public override void OnEnable () {
		base.OnEnable();

        _myTargetLv = eTargetLevel.BaseOnly;
	}
    
    public override void Update()
    {
        base.Update(); 
        // _rotAcSpeed is 0 in rotateShoot, so the spin keeps a steady 600 degrees per second.
        if( _bRotate )
        { 
            _rotSpeed -= _rotAcSpeed * Time.deltaTime;
            _myAngle += _rotSpeed * Time.deltaTime;
            _myQ = Quaternion.AngleAxis(_myAngle, Vector3.forward);
            _myTransform.localRotation = _myQ;
        }
       
        checkMyPosition();
    }

    void checkMyPosition() {

        Vector3 position = _myTransform.position;
        // Past either screen edge, the projectile is switched off.
        if (position.x > maxX || _myTransform.position.x < minX)
        {
            setActive(false);
        }
    }

    public override void shoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    {
        base.shoot(targetVec, inTeam, inData, inEff);
        _hitData    = inData;

        _bRotate = false;

        _bFxIceBlast = false;
        if( inEff.Equals( ePrefabs.Fx_IceBlast ) )
        { 
            _bFxIceBlast = true;
            _myTargetLv = eTargetLevel.All;
        }

        setTeam(inTeam);
        _myTargetPos = targetVec;
        _attackColliderObj.SetActive(true);

        float dir = 1.0f;

        // The travel direction depends only on which side of the projectile's center the target x
        // lies. Target y is ignored.
        if (_myTargetPos.x - getCenter().x < 0) { dir = -1.0f; }
        _myVelocity = new Vector3(dir * _xVel, 0, 0);

        // Team1 faces right by default. Team2, or any shot going left, is mirrored. A Team1 shot
        // going left therefore ends up at -1.
        if( _myTeam == eTeam.Team1 )
            _mySpriteTs.localScale = new Vector3(1, 1, 1);

        if( _myTeam == eTeam.Team2 || dir == -1.0f)
            _mySpriteTs.localScale = new Vector3(-1, 1, 1);
    }

    public void rotateShoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    {
        // Calls the base shoot directly, which bypasses this class's shoot override and its
        // ice-blast check. The ice-blast flag is cleared, but _myTargetLv is not changed here.
        base.shoot(targetVec, inTeam, inData, inEff);
        _hitData = inData;

        _bRotate = true;

        _bFxIceBlast = false;

        setTeam(inTeam);
        _myTargetPos = targetVec;
        _attackColliderObj.SetActive(true);
        _rotSpeed = 600.0f;
        // The integer overload returns 0 to 179 degrees as the random start angle.
        _myAngle = Random.Range(0, 180);
        _rotAcSpeed = 0;
        float dir = 1.0f;

        if (_myTargetPos.x - getCenter().x < 0) { dir = -1.0f; }
        _myVelocity = new Vector3(dir * _xVel, 0, 0);

        // Unlike shoot, the sprite is flipped by team only, not by direction.
        if (_myTeam == eTeam.Team1)
            _mySpriteTs.localScale = new Vector3(1, 1, 1);
        else
            _mySpriteTs.localScale = new Vector3(-1, 1, 1);
    }

    public override void attackSuccess()
    {
        base.attackSuccess();

        if (_bFxIceBlast)
        {
            CONEntity tempObj;
            // Creates a separate area attack at the impact point that carries the same hit data
            // and plays the ice-blast effect.
            tempObj = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myTransform.position);
            ((CONWAatk)tempObj).shoot(_myTransform.position, _myTeam, _hitData, ePrefabs.Fx_IceBlast);
        }

        if (_myHitCurCount >= getMaxHit() )
        {
            setActive(false);
        }
    }
}
