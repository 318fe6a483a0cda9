// Rows of DBLoader.upgradeDts in data order
public enum eUpgradeType
{
    Gate,
    BowMan,
    FootMan,
    BombMan,
    Catapult,
    Hero,
    TowerEx,
    TowerBuild,
    TowerRe
}
