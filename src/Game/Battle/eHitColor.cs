/// <summary>
/// Hit colours; None is zero, the default of an unset field.
/// </summary>
public enum eHitColor
{
    None,
    Red,
    Blue,
    Purple,
    Yellow
}
