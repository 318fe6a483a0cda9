// A bowman on the gate wall: shoots an arrow.
public class CONMinionHumanBow : CONMinionRanged
{
    protected override void RangeAttack()
    {
        _hitData._attackPower = new sAttackPower(getAttackPower());

        CONEntity arrowEn = GameSceneClass._gMGPool.createObj(ePrefabs.MinionArrow, _shootTsAtk.position);
        ((CONArrow)arrowEn).shoot(_targetPos, _myTeam, _hitData, ePrefabs.None);
    }
}
