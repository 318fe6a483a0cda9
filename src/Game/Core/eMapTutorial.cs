// Map tutorials (UIMapTutorial).
public enum eMapTutorial
{
    First,
    BowMan,
    Infinity
}
