// Tower slots of the field, in _myTowerDeckList order
public enum eTowerSlot
{
    Top1,
    Bottom1,
    Top2,
    Bottom2,
    Top3,
    Bottom3
}
