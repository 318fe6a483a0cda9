/*
 * Throws a spinning grenade at 15 units per second horizontally and an upward speed computed for
 * the target distance, then lets gravity pull it down each frame. It explodes when it hits
 * something or when it falls 0.2 below the target height while moving down. Either way it spawns a
 * wide-area attack, passes on the stored hit data and the blast rectangle given to shootWide, and
 * then deactivates.
 */
using UnityEngine;
using JsonFx.Json;

public class CONHeroGrenade : CONProjectile
{
    private float _shootYvelocity;
    /// <summary>
    /// Keeps the hit data from shootWide so it can be handed to the spawned blast.
    /// </summary>
    public BaseHitData _realData;

    private float _rotSpeed;
    private float _myAngle;
    private float _rotAcSpeed;
    Quaternion _myQ;
    
    private const float _throwingXvel = 15.0f;

    /// <summary>
    /// Blast rectangle center and size from shootWide. They are forwarded to CONWAatk.shootWide.
    /// </summary>
    Vector2 _tempCenter;
    Vector2 _tempSize;

    public override void Awake()
    {
        base.Awake();
        _hitData    = new BaseHitData();
    }
    
    public override void Update()
    {
        base.Update(); 
        _rotSpeed -= _rotAcSpeed * Time.deltaTime;
        _myAngle += _rotSpeed * Time.deltaTime;
        _myQ = Quaternion.AngleAxis(_myAngle, Vector3.forward);
        _myTransform.localRotation = _myQ;
        // Gravity is added to the y velocity each frame, which bends the throw into an arc.
        _myVelocity = new Vector3(_myVelocity.x, _myVelocity.y + Environments._gravity * Time.deltaTime, _myVelocity.z);
        
        checkMyPosition();
    }
    
    protected override void firstUpdate()
    {
        base.firstUpdate();
        
    }
    
    public override void shootWide(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff, Vector2 inCenter, Vector2 inSize)
    {
        base.shootWide(targetVec, inTeam, inData, inEff, inCenter, inSize);
        _rotSpeed = 600.0f;
        _myAngle = Random.Range(0, 180);
        _rotAcSpeed = 0;
        _realData       = inData;

        setTeam(inTeam);
        _myTargetPos = targetVec;
        _attackColliderObj.SetActive(true);
        // The vertical launch speed comes from the horizontal distance between the target and the
        // grenade's center at the fixed throwing speed.
        _shootYvelocity = Global.getYvel(_myTargetPos.x, getCenter().x, _throwingXvel);

        _tempCenter     = inCenter;
        _tempSize       = inSize;

        float dir = 1.0f;

        if (_myTargetPos.x - getCenter().x < 0) { dir = -1.0f; }
        _myVelocity = new Vector3(dir * _throwingXvel, _shootYvelocity, 0);
    }

    public override void attackSuccess()
    { 
        base.attackSuccess();

        CONEntity tempObj;
        tempObj = GameSceneClass._gMGPool.createObj( ePrefabs.WideAreaAtk, _myTransform.position);
        ((CONWAatk)tempObj).shootWide(_myTransform.position, _myTeam, _realData, ePrefabs.Fx_BombBlast, _tempCenter, _tempSize);

        setActive(false);
    }
    
    void checkMyPosition()
    {
        // Both conditions are needed: the y velocity must be negative so the grenade does not
        // burst on the way up, and the 0.2 margin lets it fall just past the target height.
        if( _myTransform.position.y < _myTargetPos.y - 0.2f && _myVelocity.y < 0.0f )
        {
            CONEntity tempObj;
            tempObj     = GameSceneClass._gMGPool.createObj( ePrefabs.WideAreaAtk, _myTransform.position);
            ((CONWAatk)tempObj).shootWide(_myTransform.position, _myTeam, _realData, ePrefabs.Fx_BombBlast, _tempCenter, _tempSize);

            setActive(false);
        }
    }

}
