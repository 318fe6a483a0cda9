/// <summary>
/// Tags under which MGUCCollider2D keeps its registered boxes, one list each.
/// </summary>
public enum eCollisionTag
{
    None,
    AttackTeam1,
    AttackTeam2,
    BeHitTeam1,
    BeHitTeam2,
    HealTeam1,
    HealTeam2,
    TouchEn,
    TouchMy
}
