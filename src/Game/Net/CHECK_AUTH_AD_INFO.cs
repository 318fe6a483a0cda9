// When an interstitial ad shows: condition key ("1".."4"), the count that triggers it, and seconds since login
public class CHECK_AUTH_AD_INFO
{
    public string condition;
    public string condition_value;
    public string timing_value;
}
