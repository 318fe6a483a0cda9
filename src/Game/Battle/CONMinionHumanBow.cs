// A bowman on the gate wall: stays where MGStage put it and shoots an arrow at the nearest monster in its range.
public class CONMinionHumanBow : CONCharacter
{
    public override void OnEnable()
    {
        base.OnEnable();

        setStatus(eCharacterStatus.Idle);
        NextState();
    }

    protected override void RangeAttack()
    {
        _hitData._attackPower = new sAttackPower(getAttackPower());

        CONEntity arrowEn = GameSceneClass._gMGPool.createObj(ePrefabs.MinionArrow, _shootTsAtk.position);
        ((CONArrow)arrowEn).shoot(_targetPos, _myTeam, _hitData, ePrefabs.None);
    }
}
