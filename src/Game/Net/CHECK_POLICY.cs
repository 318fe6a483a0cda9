// check_policy reply (UIPolicyPopup._policyData)
public class CHECK_POLICY
{
    public string success;
    public CHECK_POLICY_RESULT result;
}
