// Rank popup tabs.
public enum eRankType
{
    My,
    World
}
