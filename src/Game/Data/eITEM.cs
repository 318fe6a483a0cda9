// Item numbers of the resources (GDEItemData.Index 0..6)
public enum eITEM
{
    Gold,
    Wood,
    Jewel,
    EnhanceStone,
    Key,
    Res,
    Stamina
}
