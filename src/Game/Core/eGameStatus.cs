// Global game state (Global._gameStat).
public enum eGameStatus
{
    Lodding,
    Paused,
    Playing,
    Tutorial
}
