// A bomber on the gate: throws a bomb, drawn after its skin level.
public class CONMinionHumanBomb : CONMinionRanged
{
    protected override void RangeAttack()
    {
        _hitData._attackPower = new sAttackPower(getAttackPower());

        CONEntity bombEn = GameSceneClass._gMGPool.createObj(ePrefabs.HumanBomb, _shootTsAtk.position);
        ((CONHumanBomb)bombEn).shootByTower(_targetPos, _myTeam, _hitData, ePrefabs.None, _myTransform.position.y > 3f ? 10f : 6f,
            ePrefabs.Fx_BombBlast, _myAnimation.initialSkinName);
    }
}
