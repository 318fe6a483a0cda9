// The two UI modes of MainScene that MGScene switches between.
public enum eSceneName
{
    Lobby,
    Game
}
