// Parsed from the Reinforce1/Reinforce2 strings of the character data.
public enum eReinforceKind
{
    None,
    AttackDelay,
    AttackMaxCount,
    AttackRange,
    DotPower,
    DotTime,
    KnockBackDist,
    SlowRate,
    SlowTime,
    StunTime
}
