// check_auth result: the account, the server time and the interstitial ad conditions
public class CHECK_AUTH_RESULT
{
    public string ca_uid;
    public string nickname;
    public string pay_cnt;
    public string now_date;
    public CHECK_AUTH_INTERSTITIAL[] interstitial;
}
