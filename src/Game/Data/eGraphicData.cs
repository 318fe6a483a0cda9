// Lobby upgrade kinds; the int is the row of DBLoader.upgradeDts
public enum eGraphicData
{
    Gate,
    BowMan,
    FootMan,
    Bomber,
    Catapult
}
