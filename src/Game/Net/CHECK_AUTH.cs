// check_auth reply (MGNetwork.Protocol_check_auth_Res)
public class CHECK_AUTH
{
    public string success;
    public CHECK_AUTH_RESULT result;
}
