// A catapult behind the gate: stays where MGStage put it and hurls a stone at the nearest monster in range.
public class CONMinionCatapult : CONCharacter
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

        CONEntity stoneEn = GameSceneClass._gMGPool.createObj(ePrefabs.HumanCatapuItBomb, _shootTsAtk.position);
        ((CONHumanCatapuItBomb)stoneEn).shootByTower(_targetPos, _myTeam, _hitData, ePrefabs.None, 10f, ePrefabs.Fx_BombBlast);
    }
}
