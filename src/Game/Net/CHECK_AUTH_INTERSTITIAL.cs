// One interstitial ad condition of check_auth (Global._intstConditionDic)
public class CHECK_AUTH_INTERSTITIAL
{
    public string is_target;
    public CHECK_AUTH_AD_INFO ad_info;
}
