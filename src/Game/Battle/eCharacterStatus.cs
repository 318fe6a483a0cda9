// Each name X runs the coroutine XState of CONCharacter (NextState finds it by name).
// DamageOut..SkillReady is the skill span of setStatus: SkillReady may only move on to a status inside it,
// so the skill statuses lie inside it and Catch, Stun, Death lie outside.
public enum eCharacterStatus
{
    None,
    Idle,
    Move,
    Delay,
    DelayAfter,
    Wait,
    Attack,
    AttackAdd,
    Damage,
    DeathAway,
    Death,
    Catch,
    CatchOut,
    Stun,
    StunOut,
    DamageOut,
    Skill,
    Invincible,
    Summon,
    Cure,
    SkillReady,
    SkillOut,
    Victory
}
