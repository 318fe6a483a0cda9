/// <summary>
/// Skill kinds of a champ; None comes first, at value zero.
/// </summary>
public enum eChampSkillType
{
    None,
    PowerAttack,
    Invincible,
    Summon,
    Cure
}
