// Stands in for the AdMob mediation adapters for AdColony, Vungle and AppLovin (plain stand-in): the extras are taken and not kept.
namespace GoogleMobileAds.Api.Mediation.AdColony
{
    public class AdColonyMediationExtras : MediationExtras
    {
        public void SetShowPrePopup(bool showPrePopup)
        {
        }

        public void SetShowPostPopup(bool showPostPopup)
        {
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.Vungle
{
    public class VungleMediationExtras : MediationExtras
    {
        public void SetAllPlacements(string[] placements)
        {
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
