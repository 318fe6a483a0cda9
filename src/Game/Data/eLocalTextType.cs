// Data table whose name column TextLoader.GetLocalizedText reads
public enum eLocalTextType
{
    ITEM,
    GEM,
    EQUIP,
    ABLITI,
    PREFIX,
    SUFFIX,
    ITEMSUFFIX,
    SKINSHOP
}
