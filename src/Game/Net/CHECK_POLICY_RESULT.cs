// check_policy result: the current policy version and its page
public class CHECK_POLICY_RESULT
{
    public string policy_ver;
    public string policy_url;
}
