// Stands in for the AdMob mediation adapters for AdColony, Vungle and AppLovin (plain stand-in): the extras are kept as plain holders.
namespace GoogleMobileAds.Api.Mediation.AdColony
{
    public class AdColonyMediationExtras : MediationExtras
    {
        public void SetShowPrePopup(bool showPrePopup)
        {
            Extras["show_pre_popup"] = showPrePopup.ToString();
        }

        public void SetShowPostPopup(bool showPostPopup)
        {
            Extras["show_post_popup"] = showPostPopup.ToString();
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.Vungle
{
    public class VungleMediationExtras : MediationExtras
    {
        public void SetAllPlacements(string[] placements)
        {
            Extras["all_placements"] = string.Join(",", placements);
        }
    }

    public class VungleInterstitialMediationExtras : VungleMediationExtras
    {
    }

    public class VungleRewardedVideoMediationExtras : VungleMediationExtras
    {
    }
}

namespace GoogleMobileAds.Api.Mediation.AppLovin
{
    public class AppLovin
    {
        public static void Initialize()
        {
        }
    }
}
