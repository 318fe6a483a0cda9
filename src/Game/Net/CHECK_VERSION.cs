// check_version reply (MGNetwork.Protocol_check_version_Res)
public class CHECK_VERSION
{
    public string success;
    public CHECK_VERSION_RESULT result;
}
