// Lobby tutorial notices (UIPopupNotify.setTutorialData).
public enum eTutorialKind
{
    BowmanLvup,
    HeroLvup,
    TowerLvup
}
