// Screen class set by UIRoot from the screen size in inches.
public enum eDeviceType
{
    Phone,
    Tablet
}
