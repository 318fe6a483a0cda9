/*
 * Serves as a short-lived area heal. It mirrors the area attack but drives the heal collider
 * instead. shootWide sets a caller rectangle for 0.4 seconds, and shoot sets a fixed 4 by 4
 * rectangle for 0.2 seconds. Update deactivates the object once the lifetime drops below zero, and
 * OnDisable switches the heal collider off. Each enable resets the rectangle to 10 by 10 at zero.
 */
using UnityEngine;
using JsonFx.Json;

public class CONWideHeal : CONProjectile
{
    private float _tempLifeTime;

    /// <summary>
    /// Team name followed by the hit type, joined into one string.
    /// </summary>
    public string _tempParentInfo;

    public override void Awake()
    {
        base.Awake();
        _hitData    = new BaseHitData();
    }
    
    // Use this for initialization
    public override void OnEnable () {
		base.OnEnable();
        _healCol._colPos  = Vector2.zero;
        _healCol._colSize = new Vector2(10, 10);
	}

    public override void OnDisable()
    {
        base.OnDisable();
        _healColliderObj.SetActive(false);
    }

    public void setSize(Vector2 inCenter, Vector2 inSize)
    {
        _healCol._colPos = inCenter;
        _healCol._colSize = inSize;
    }

    public override void Update()
    {
        base.Update(); 

        // The check happens before the decrement, so the heal stays active for one frame past
        // zero.
        if (_tempLifeTime < 0f)
        {
            setActive(false);
            return;
        }
        _tempLifeTime -= Time.deltaTime; 
    }

    public override void shootWide(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff, Vector2 inCenter, Vector2 inSize)
    {
        base.shootWide(targetVec, inTeam, inData, inEff, inCenter, inSize);
        _tempParentInfo = inTeam.ToString() + inData._hitType;
        _hitData = inData;

        _healColliderObj.SetActive(true);

        _healCol._colPos = inCenter;
        _healCol._colSize = inSize;

        setTeam(inTeam);

        if (inEff != ePrefabs.None)
        {
            // The wide heal takes its effect from the object pool, while shoot plays it through
            // Global.playParticle.
            GameSceneClass._gMGPool.createObj(inEff, _myTransform.position);
        }

        _tempLifeTime = 0.4f;
    }

    public override void shoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    {
        base.shoot(targetVec, inTeam, inData, inEff);
        _tempParentInfo = inTeam.ToString() + inData._hitType;
        _hitData = inData;

        _healColliderObj.SetActive(true);

        _healCol._colPos = Vector2.zero;
        // The single-point heal ignores any earlier setSize call and always uses 4 by 4 at the
        // center.
        _healCol._colSize = new Vector2(4, 4);

        setTeam(inTeam);

        if (inEff != ePrefabs.None)
        {
            Global.playParticle(inEff, _myTransform.position);
        }

        _tempLifeTime = 0.2f;
    }


}
