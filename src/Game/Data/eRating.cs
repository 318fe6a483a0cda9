// Grade of an item (Item._rating); above Unique counts as Unique
public enum eRating
{
    None,
    Normal,
    Magic,
    Rare,
    Unique
}
