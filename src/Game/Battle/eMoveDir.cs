/// <summary>
/// The two horizontal directions, with Left as value zero.
/// </summary>
public enum eMoveDir
{
    Left,
    Right
}
