// Which part of MainScene the player is in (Global._nowGameMode).
public enum eNowGameMode
{
    GateLobby,
    BattleGround
}
