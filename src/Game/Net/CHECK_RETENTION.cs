// check_retention reply
public class CHECK_RETENTION
{
    public string success;
}
