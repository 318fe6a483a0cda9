/*
 * Base MonoBehaviour for pooled battle objects. Awake caches the transform and game object, then
 * looks up named children: four collider boxes (each as a child object plus its UCCollider2D) and
 * three transforms. OnEnable resets the per-use state, and the next Update calls firstUpdate once.
 * That call records the spawn height and registers the active colliders. After that, each Update
 * moves the object by _myVelocity. Hit counting goes through attackSuccess and getMaxHit, and
 * disabling clears the motion state through cleanUpOnDisable.
 */
using UnityEngine;

// Base of every battle object (characters, projectiles, effects, HP gauges, WP).
// Finds its collider and shoot children by name, moves by _myVelocity and goes back to the pool when set inactive.
public class CONEntity : MonoBehaviour
{
    /// <summary>
    /// Cached once in Awake; every other member reads these instead of calling transform or
    /// gameObject again.
    /// </summary>
    [System.NonSerialized] public Transform _myTransform;
    [System.NonSerialized] public GameObject _myGameObject;

    public ePrefabs _myKind;
    public eTeam _myTeam;
    public eTeam _myOppoTeam;
    public Vector3 _myVelocity;
    /// <summary>
    /// The y position on the first Update after each activation, not the position at enable time.
    /// </summary>
    public float _myGeneratedYPos;

    public BaseHitData _hitData;
    /// <summary>
    /// Reset to 0 by OnEnable and raised by attackSuccess; subclasses compare it with getMaxHit to
    /// decide when to stop.
    /// </summary>
    public int _myHitCurCount;
    public eTargetLevel _myTargetLv;
    /// <summary>
    /// While true, movement uses unscaled delta time, so a lowered Time.timeScale does not slow
    /// this object; cleanUpOnDisable clears it.
    /// </summary>
    public bool _bExceptMe;

    /// <summary>
    /// These stay null when the named child is missing.
    /// </summary>
    [System.NonSerialized] public GameObject _attackColliderObj;
    [System.NonSerialized] public GameObject _beHitColliderObj;
    [System.NonSerialized] public GameObject _touchColliderObj;
    [System.NonSerialized] public GameObject _healColliderObj;
    [System.NonSerialized] public UCCollider2D _attackCol;
    [System.NonSerialized] public UCCollider2D _beHitCol;
    [System.NonSerialized] public UCCollider2D _touchCol;
    [System.NonSerialized] public UCCollider2D _healCol;

    /// <summary>
    /// Never null after Awake, because findTs falls back to this object's own transform.
    /// </summary>
    [System.NonSerialized] public Transform _shootTsAtk;
    [System.NonSerialized] public Transform _shootTsAdd;
    [System.NonSerialized] public Transform _mySpriteTs;

    bool _bFirstUpdate;

    public virtual void Awake()
    {
        _myTransform = transform;
        _myGameObject = gameObject;

        _attackCol = findCol(Environments.attackColliderName, out _attackColliderObj);
        _beHitCol = findCol(Environments.beHitColliderName, out _beHitColliderObj);
        _touchCol = findCol(Environments.entityColliderName, out _touchColliderObj);
        _healCol = findCol(Environments.healColliderName, out _healColliderObj);

        _shootTsAtk = findTs(Environments.shootTsAtkName);
        _shootTsAdd = findTs(Environments.shootTsAddName);
        _mySpriteTs = findTs(Environments.spriteObjectName);
    }

    UCCollider2D findCol(string inName, out GameObject outObj)
    {
        Transform ts = _myTransform.Find(inName);
        outObj = ts != null ? ts.gameObject : null;
        // A child that exists but has no UCCollider2D still sets outObj while returning null.
        return ts != null ? ts.GetComponent<UCCollider2D>() : null;
    }

    Transform findTs(string inName)
    {
        Transform ts = _myTransform.Find(inName);
        return ts != null ? ts : _myTransform;
    }

    public virtual void OnEnable()
    {
        // Pooled objects are enabled again and again, so this flag makes every reuse register its
        // colliders afresh.
        _bFirstUpdate = true;
        _myVelocity = Vector3.zero;
        _myHitCurCount = 0;
        _myTargetLv = eTargetLevel.All;
    }

    public virtual void OnDisable()
    {
        cleanUpOnDisable();
    }

    public virtual void Update()
    {
        if (_bFirstUpdate)
        {
            _bFirstUpdate = false;
            firstUpdate();
        }

        if (_myVelocity != Vector3.zero)
        {
            // Frame-rate independent: the velocity is in units per second.
            _myTransform.position += _myVelocity * (_bExceptMe ? Time.unscaledDeltaTime : Time.deltaTime);
        }
    }

    // First frame after being placed: the ground line and the colliders that are switched on join the collision manager.
    protected virtual void firstUpdate()
    {
        _myGeneratedYPos = _myTransform.position.y;

        // A non-null collider implies its child object is non-null too, since both come from the
        // same Find.
        if (_beHitCol != null && _beHitColliderObj.activeInHierarchy)
        {
            _beHitCol.addEntityCol(this);
        }
        if (_attackCol != null && _attackColliderObj.activeInHierarchy)
        {
            _attackCol.initCol(this);
        }
        if (_healCol != null && _healColliderObj.activeInHierarchy)
        {
            _healCol.initCol(this);
        }
    }

    protected virtual void cleanUpOnDisable()
    {
        // Stops a reused object from carrying the previous flight or slow flag into its next
        // activation.
        _myVelocity = Vector3.zero;
        _bExceptMe = false;
    }

    public virtual void OnCustomCollision(UCCollider2D inOppoCol)
    {
    }

    public virtual void OnCustomCollisionOut(UCCollider2D inOppoCol)
    {
    }

    public virtual BaseHitData getHitData()
    {
        return _hitData;
    }

    public virtual sAttackPower getAttackPower()
    {
        // Falls back to sAttackPower.zero when no hit data has been given.
        return _hitData != null ? _hitData._attackPower : sAttackPower.zero;
    }

    public virtual void slowExceptMe(bool bOnOff)
    {
        _bExceptMe = bOnOff;
    }

    public virtual void attackSuccess()
    {
        _myHitCurCount++;
    }

    public int getMaxHit()
    {
        return _hitData != null ? _hitData._hitMaxCount : 0;
    }

    public void setTeam(eTeam inTeam)
    {
        _myTeam = inTeam;
        // (int + 1) % 2 swaps the values 0 and 1, so this assumes the two teams are numbered that
        // way.
        _myOppoTeam = (eTeam)(((int)inTeam + 1) % 2);
    }

    // Centre of the body: the be-hit box when there is one.
    public Vector3 getCenter()
    {
        Vector3 pos = _myTransform.position;
        if (_beHitCol == null)
        {
            return pos;
        }
        // The box's x offset is mirrored by the facing; for example, position x 5, _colPos.x 0.4
        // and scale x -1 give a centre x of 4.6.
        return new Vector3(pos.x + _beHitCol._colPos.x * Mathf.Sign(_myTransform.localScale.x), pos.y + _beHitCol._colPos.y, pos.z);
    }

    // Inactive entities are free for MGPool to hand out again.
    public void setActive(bool bOnOff)
    {
        // Only switches when the state differs; switching off runs OnDisable and so
        // cleanUpOnDisable.
        if (_myGameObject.activeSelf != bOnOff)
        {
            _myGameObject.SetActive(bOnOff);
        }
    }

    public void setPosition(Vector3 inPos)
    {
        _myTransform.position = inPos;
    }

    // MGStage keeps the field towers as CONEntity (_equipTowerEn); the tower popups level them through these.
    public void initChar(int inLv, int enhanceLv = 0)
    {
        ((CONCharacter)this).initChar(inLv, enhanceLv);
    }

    /// <summary>
    /// The cast throws InvalidCastException if this entity is not a CONCharacter.
    /// </summary>
    public void initTower(int inLv, int enhanceLv, int reinforce1Lv = 0, int reinforce2Lv = 0)
    {
        ((CONCharacter)this).initTower(inLv, enhanceLv, reinforce1Lv, reinforce2Lv);
    }
}
