using System.Collections;

// The footman: waits at the gate until the wave starts, then guards the ground in front of it.
public class CONMinionHumanSword : CONCharacter
{
    public override void OnEnable()
    {
        base.OnEnable();

        _myStatus = eCharacterStatus.None;
        _moveDir = eMoveDir.Right;
        NextState();
    }

    public void StartMoveStatus()
    {
        _moveDir = eMoveDir.Right;
        setStatus(eCharacterStatus.Idle);
    }

    // Walks to and fro between the gate and the field instead of marching on.
    protected override IEnumerator MoveState()
    {
        checkDeath();
        setMoveSpeedByDir();
        checkCurMoveDir();

        while (getStatus() == eCharacterStatus.Move)
        {
            checkDeath();
            setMoveSpeedByDir();
            moveDirection();
            checkCurMoveDir();
            startSearchCR();
            startNearTargetSearch();
            yield return null;
        }
        NextState();
    }
}
