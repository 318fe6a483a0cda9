// check_version result: the newest game version, digits without dots
public class CHECK_VERSION_RESULT
{
    public string version;
}
