// Ad systems logged by log_interstitial; their indexes follow the numbered ones (16, 17 battle, 18 gem combine)
public class InterstitialAdsSystem
{
    public enum AdsSystemType
    {
        Key = 19,
        ItemStorage,
        GemStorage
    }
}
