/// <summary>
/// Values Start, Update and Exit, with None as the zero default.
/// </summary>
public enum eNextHit
{
    None,
    Start,
    Update,
    Exit
}
