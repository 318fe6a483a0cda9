// Kind of an item by its number; the int is also the equipment slot (Accessories takes two slots)
public enum eEquipment
{
    Weapon,
    Armory,
    Helmet,
    Accessories,
    Gem,
    Res,
    None
}
