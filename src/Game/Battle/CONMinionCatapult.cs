// A catapult behind the gate: hurls a stone.
public class CONMinionCatapult : CONMinionRanged
{
    /// <summary>
    /// Called for each shot; only the projectile differs from the other ranged minions.
    /// </summary>
    protected override void RangeAttack()
    {
        // Fresh attack power copied into the hit data the stone carries.
        _hitData._attackPower = new sAttackPower(getAttackPower());

        // The stone comes from the pool at the attack shot point.
        CONEntity stoneEn = GameSceneClass._gMGPool.createObj(ePrefabs.HumanCatapuItBomb, _shootTsAtk.position);
        ((CONHumanCatapuItBomb)stoneEn).shootByTower(_targetPos, _myTeam, _hitData, ePrefabs.None, 10f, ePrefabs.Fx_BombBlast);
    }
}
