/// <summary>
/// Target choices All, GroundOnly and BaseOnly; All is the zero default.
/// </summary>
public enum eTargetLevel
{
    All,
    GroundOnly,
    BaseOnly
}
