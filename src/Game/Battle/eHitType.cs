// Max stays last: CONSkillCC iterates every hit type below it.
public enum eHitType
{
    None,
    Normal,
    Slow,
    Stun,
    KnockBack,
    Airborne,
    Catch,
    Dot,
    Heal,
    Invincible,
    StatUpDown,
    Max
}
