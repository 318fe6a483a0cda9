/*
 * Runs a timed vine-skill hit object. shoot starts one Spine vine animation on each skeleton in
 * _skelAniArr, stores the catch hit data and teams, and takes its lifetime from that data's catch
 * time. Update then counts the lifetime down and deactivates the object when it runs out.
 * OnDisable switches the attack collider off again.
 */
using UnityEngine;
using JsonFx.Json;
using Spine.Unity;
using Spine;
using Event = Spine.Event;

public class CONChacaraArrowSkill : CONProjectile
{
    /// <summary>
    /// Index 0 plays the overlayer vine animation. Every later index plays the underlayer one.
    /// </summary>
    public SkeletonAnimation[] _skelAniArr;

    const string _overlayerAniNm = "ChacaraSkill_VineOL";
    const string _underlayerAniNm = "ChacaraSkill_VineUL";

    /// <summary>
    /// Seconds left before Update deactivates the object. shoot sets it from CatchData._catchTime.
    /// </summary>
    float         _tempLifeTime;
    Spine.Animation _animation;

    public override void Awake()
    {
        base.Awake();
        _hitData    = new BaseHitData();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        _attackColliderObj.SetActive(false);
    }

    public override void Update()
    {
        base.Update(); 

        // The check runs before the decrement, so the object stays active until the value has
        // dropped below zero, which is one frame past zero.
        if (_tempLifeTime < 0f)
        {
            setActive(false);
            return;
        }
        _tempLifeTime -= Time.deltaTime; 
    }

    public override void shoot(Vector3 targetVec, eTeam inTeam, BaseHitData inData, ePrefabs inEff)
    {
        base.shoot(targetVec, inTeam, inData, inEff);

        int i = 0;
        for (i = 0; i < _skelAniArr.Length; ++i)
        {
            if (i == 0)
            {
                _animation = _skelAniArr[i].skeleton.data.FindAnimation(_overlayerAniNm);
            }
            else
            {
                _animation = _skelAniArr[i].skeleton.data.FindAnimation(_underlayerAniNm);
            }

            // If either vine animation is missing from a skeleton's data, shoot returns at once.
            // Hit data, teams, the spawn effect and the lifetime are then left as they were.
            if (_animation == null)
            {
                return;
            }

            if (i == 0)
            {
                _skelAniArr[i].state.SetAnimation(0, _overlayerAniNm, false);
            }
            else
            {
                _skelAniArr[i].state.SetAnimation(0, _underlayerAniNm, false);
            }
        }

        _hitData = inData;
        _myTeam  = inTeam;
        // Swaps between the two team values: 0 gives 1 and 1 gives 0.
        _myOppoTeam = (eTeam)(((int)inTeam + 1) % 2);

        if (inEff != ePrefabs.None)
        {
            GameSceneClass._gMGPool.createObj(inEff, _myTransform.position);
        }

        // inData must really be a CatchData; any other type makes this cast throw.
        CatchData tempData = (CatchData)inData;
        _tempLifeTime   = tempData._catchTime;
    }
}
