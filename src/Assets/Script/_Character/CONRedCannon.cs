/*
 * A tower character that attacks by launching a pooled bomb, with the bomb prefab picked from the
 * cannon's tier. RangeAttack fires one bomb at the current _targetPos unless a multi-shot is in
 * progress. multiShot asks the team manager for up to three random enemies within detection range
 * and fires at each one 0.2 seconds apart. bShotDone blocks RangeAttack until that sequence ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CONRedCannon : CONCharacter
{
    float cannonPower;

    List<CONEntity> _atkRndTargetList;

    ePrefabs eProjectTile;

    const int MAX_TARGET_COUNT = 3;

    /// <summary>
    /// False while multiShot is firing, which makes RangeAttack skip.
    /// </summary>
    bool bShotDone = true;

    public override void Awake()
    {
        base.Awake();
        _atkRndTargetList = new List<CONEntity>();
    }

    public override void OnEnable()
    {
        base.OnEnable();

        setStatus(eCharacterStatus.Idle);
        NextState();
    }


    protected override void RangeAttack()
    {
        if (!bShotDone)
            return;

        shotOneCannon(null);
    }

    void shotOneCannon(CONEntity tmpTargetEn)
    {
        // If _myKind matches none of the three tiers, eProjectTile keeps its previous value.
        if (_myKind.Equals(ePrefabs.RedCannon1))
        {
            eProjectTile = ePrefabs.Tower_Bomb;
        }
        else if (_myKind.Equals(ePrefabs.RedCannon2))
        {
            eProjectTile = ePrefabs.Tower_Bomb2;
        }
        else if (_myKind.Equals(ePrefabs.RedCannon3))
        {
            eProjectTile = ePrefabs.Tower_Bomb3;
        }

        // Refreshes attack power from current stats into the shared _hitData before it is handed
        // to the bomb.
        _hitData._attackPower = new sAttackPower(getAttackPower());

        CONEntity arrEn = GameSceneClass._gMGPool.createObj(eProjectTile, _shootTsAtk.position);

        Vector3 tmpPos = _myTransform.position;
        // Launch power is 10 when the cannon sits above y = 3, and 6 otherwise.
        if (tmpPos.y > 3) cannonPower = 10;
        else cannonPower = 6;

        // With a target, aims at its center at the cannon's z. With null, the existing _targetPos
        // is used.
        if (tmpTargetEn != null) _targetPos = new Vector3(tmpTargetEn.getCenter().x, tmpTargetEn.getCenter().y, _myTransform.position.z);
        ((CONThrowingBomb)arrEn).shootByTower(_targetPos,
            _myTeam, _hitData, ePrefabs.None, cannonPower, ePrefabs.Fx_BombBlast);
    }

    IEnumerator multiShot()
    {
        bool bDone = false;
        int idx = 0;

        bShotDone = false;

        GameSceneClass._gMGGame._gTeamManager.
            findMultiRndTarget(_myOppoTeam,_detectRange, _myTransform.position, MAX_TARGET_COUNT, _atkRndTargetList);
        //check target count
        if (_atkRndTargetList.Count <= 0)
        {
            bDone = true;
            yield return null;
        }

        while (!bDone)
        {
            shotOneCannon(_atkRndTargetList[idx]);
            ++idx;

            // For example, with 3 targets, shots go to indexes 0, 1 and 2, each followed by a
            // 0.2-second wait.
            if (idx > _atkRndTargetList.Count - 1) bDone = true;

            yield return new WaitForSeconds(0.2f);
        }

        bShotDone = true;
    }
}
