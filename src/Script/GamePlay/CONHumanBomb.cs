/*
 * Lobs a spinning bomb from a tower. shootByTower picks its sprite from a skin name and scales a
 * computed vertical speed and a horizontal speed by distance band. Update spins it and applies
 * gravity. It explodes on a hit, or when it falls 0.2 below the target height. The explosion
 * spawns a wide-area attack with the blast effect that was passed in, and then the bomb
 * deactivates. OnEnable limits its targets to ground targets.
 */
using UnityEngine;
using JsonFx.Json;

public class CONHumanBomb : CONProjectile
{
    private float _shootYvelocity;
    /// <summary>
    /// Hit data kept from shootByTower so it can be passed to the explosion.
    /// </summary>
    public BaseHitData _realData;

    private float _rotSpeed;
    private float _myAngle;
    private float _rotAcSpeed;
    Quaternion _myQ;
    
    private const float _throwingXvel = 6.0f;

    /// <summary>
    /// Blast effect supplied by shootByTower and used by both explosion paths.
    /// </summary>
    ePrefabs eBlastEff;

    public Sprite[] _sprBombList;
    public SpriteRenderer _spriteRender;

    public override void Awake()
    {
        base.Awake();
        _hitData    = new BaseHitData();
    }

    // Use this for initialization
    public override void OnEnable () {
		base.OnEnable();

        _myTargetLv = eTargetLevel.GroundOnly;
	}

    public override void Update()
    {
        base.Update(); 
        _rotSpeed -= _rotAcSpeed * Time.deltaTime;
        _myAngle += _rotSpeed * Time.deltaTime;
        _myQ = Quaternion.AngleAxis(_myAngle, Vector3.forward);
        _myTransform.localRotation = _myQ;
        _myVelocity = new Vector3(_myVelocity.x, _myVelocity.y + Environments._gravity * Time.deltaTime, _myVelocity.z);
        
        checkMyPosition();

    }
    
    protected override void firstUpdate()
    {
        base.firstUpdate();
        
    }
    
    public void shootByTower(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff, float throwPower, ePrefabs blastEff, string skinName)
    {
        int idx = 0;

        // "Level1" to "Level6" map to sprite indexes 0 to 5. Any other name keeps index 0, so
        // _sprBombList needs at least six entries for every skin to work.
        switch (skinName)
        { 
            case "Level1": idx = 0; break;
            case "Level2": idx = 1; break;
            case "Level3": idx = 2; break;
            case "Level4": idx = 3; break;
            case "Level5": idx = 4; break;
            case "Level6": idx = 5; break;
        }

        _spriteRender.sprite = _sprBombList[idx];
        base.shoot(targetVec, inTeam, inData, inEff);
        eBlastEff       = blastEff;
        _rotSpeed       = 600.0f;
        _myAngle        = Random.Range(0, 180);
        _rotAcSpeed     = 0;
        _realData       = inData;
        
        setTeam(inTeam);
        _myTargetPos = targetVec;
        _attackColliderObj.SetActive(true);
        _shootYvelocity = Global.getYvel(_myTargetPos.x, getCenter().x, throwPower);


        float tempTarget = _myTargetPos.x;
        float tempGap = Mathf.Abs( tempTarget - getCenter().x );

        // Distance bands are under 2.5, from 2.5 up to 5, and 5 or more.
        float smallGap = 2.5f; 


        // For near targets the launch is steepened. Example: a gap of 1 with y below 3 triples the
        // vertical speed, and the horizontal speed becomes 12 / 1.5 = 8.
        if ( tempGap < smallGap )
        {
            if (transform.position.y < 3.0f)
                _shootYvelocity *= 3.0f;
            else
                _shootYvelocity *= 2.0f;

            tempGap = 1.5f;
            print("1");
        }
        else if (tempGap >= smallGap && tempGap < smallGap * 2)
        {
            if( transform.position.y < 3.0f )
                _shootYvelocity *= 3.0f;
            else
                _shootYvelocity *= 2.0f;

            tempGap = 1.5f;
            print("2");
        }
        else if (tempGap >= smallGap * 2)
        {
            if( transform.position.y < 3.0f )
                _shootYvelocity *= 0.9f;
            else
                _shootYvelocity *= 0.7f;
            
            tempGap = 0.7f;
            print("3");
        }
        else
        {
            _shootYvelocity *= 2.0f;
            tempGap = 1.5f;
            print("------------------------els");
        }
        float dir = 1.0f;

        if (_myTargetPos.x - getCenter().x < 0) { dir = -1.0f; }
        // tempGap now holds a band divisor rather than the measured distance, so horizontal speed
        // is set per band: 8 for the two nearer bands and about 17.1 for the far band.
        _myVelocity = new Vector3(dir * (12.0f / tempGap), _shootYvelocity, 0);
    }

    public override void attackSuccess()
    {
        base.attackSuccess();

        CONEntity tempObj;
        tempObj = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myTransform.position);
        ((CONWAatk)tempObj).shoot(_myTransform.position, _myTeam, _realData, eBlastEff);


        setActive(false);
    }
    
    void checkMyPosition()
    {
        // Explodes only while falling and once 0.2 below the target height.
        if( _myTransform.position.y < _myTargetPos.y - 0.2f && _myVelocity.y < 0.0f )
        {
            CONEntity tempObj;
            tempObj     = GameSceneClass._gMGPool.createObj(ePrefabs.WideAreaAtk, _myTransform.position);
            ((CONWAatk)tempObj).shoot(_myTransform.position, _myTeam, _realData, eBlastEff);

            setActive(false);
        }
    }

}
