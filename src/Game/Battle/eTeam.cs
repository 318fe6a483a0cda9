// Team1 and Team2 must stay 0 and 1: the code casts ints to teams and flips (team+1)%2.
public enum eTeam
{
    Team1,
    Team2,
    Hero,
    None
}
