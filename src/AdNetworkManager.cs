/*
 * Keeps a single persistent Google Mobile Ads component that loads and shows one rewarded video
 * and one interstitial ad. Start initializes the SDK, subscribes to the shared rewarded-video
 * events and requests both ad kinds. Each request picks a COPPA or regular ad unit and builds its
 * AdRequest through CreateAdRequest, which adds AdColony and Vungle mediation extras plus
 * child-directed, consent-age and content-rating settings from the family-policy singleton.
 * ShowRewardAd stores a callback that the rewarded event runs one frame later, while the
 * interstitial object is rebuilt on every request. ShowInterstitialAdByFixedTime adds a gate on
 * time elapsed since the user's stored auth time.
 */
using System;
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.AdColony;
using GoogleMobileAds.Api.Mediation.Vungle;
public class AdNetworkManager : MonoBehaviour
{

    /// <summary>
    /// Backing field for the singleton, set by Awake for the first component and by the instance
    /// getter when it finds or creates one.
    /// </summary>
    private static AdNetworkManager _instance;

    // 보상형
    System.Action rewardCallBack = null;
    /// <summary>
    /// Reward type and value recorded by ShowRewardAd along with the callback; each call overwrites
    /// them.
    /// </summary>
    private string rwdType;
    private int rwdValue;

    //배너
    BannerView bannerView;

    //전면
    InterstitialAd interstitial;

    //보상형
    RewardBasedVideoAd rewardBasedVideo;


    /// <summary>
    /// Passed to MobileAds.Initialize in Start before any ad is requested.
    /// </summary>
    string _googleAppId = "YOUR_ADMOB_APP_ID";

    /// <summary>
    /// COPPA ad units are used instead of the regular ones whenever the family-policy singleton
    /// reports a COPPA user at request time.
    /// </summary>
    string _coppaInterstitialID = "YOUR_COPPA_INTERSTITIAL_AD_UNIT_ID";
    string _interstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    string _coppaRewardid = "YOUR_COPPA_REWARDED_AD_UNIT_ID";
    string _rewardid = "YOUR_REWARDED_AD_UNIT_ID";

    // Vungle Mediation PlacementId
    private static readonly string _vungle_IS_AOS_PlacementID = "YOUR_VUNGLE_INTERSTITIAL_ANDROID_PLACEMENT_ID";
    private static readonly string _vungle_IS_IOS_PlacementID = "YOUR_VUNGLE_INTERSTITIAL_IOS_PLACEMENT_ID";
    /// <summary>
    /// Attached to rewarded requests by CreateAdRequest; an empty value means no Vungle extras are
    /// added to those requests.
    /// </summary>
    private static readonly string _vungle_RV_AOS_PlacementID = "YOUR_VUNGLE_REWARDED_ANDROID_PLACEMENT_ID";
    private static readonly string _vungle_RV_IOS_PlacementID = "YOUR_VUNGLE_REWARDED_IOS_PLACEMENT_ID";

    


    /// <summary>
    /// Returns the stored instance, else searches the scene, else creates a new GameObject with the
    /// component; AddComponent runs Awake at once, so a created object is also registered and kept
    /// across scene loads.
    /// </summary>
    public static AdNetworkManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(AdNetworkManager)) as AdNetworkManager;
                if (_instance == null)
                {
                    GameObject container = new GameObject();
                    _instance = container.AddComponent<AdNetworkManager>();
                    _instance.name = "AdNetworkManager";
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first component becomes the singleton and survives scene loads; any later one destroys
    /// its whole GameObject, so other components on that object go with it.
    /// </summary>
    void Awake()
    {
        if (AdNetworkManager._instance == null)
        {
            AdNetworkManager._instance = this;
            GameObject.DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Builds a fresh AdRequest for each load; isInterstitial only chooses the Vungle extras:
    /// false, the default used by rewarded loads, picks the rewarded placement, true picks the
    /// interstitial one.
    /// </summary>
    private AdRequest CreateAdRequest(bool isInterstitial = false)
    {
        AdRequest.Builder _requestBuilder = new AdRequest.Builder();


        // AdColony 팝업 사용 x
        AdColonyMediationExtras adColonyMediationExtras = new AdColonyMediationExtras();
        // AdColony pre-show and post-show popups are turned off for every request.
        adColonyMediationExtras.SetShowPrePopup(false);
        adColonyMediationExtras.SetShowPostPopup(false);
        _requestBuilder.AddMediationExtras(adColonyMediationExtras);


        // 벙글 설정
        VungleMediationExtras _vungleExtras = null;
        if (isInterstitial == false)
        {
            if(string.IsNullOrEmpty(_vungle_RV_AOS_PlacementID) == false)
            {
                _vungleExtras = new VungleRewardedVideoMediationExtras();
                _vungleExtras.SetAllPlacements(new string[] {_vungle_RV_AOS_PlacementID});
            }
        }
        else 
        {
            if (string.IsNullOrEmpty(_vungle_IS_AOS_PlacementID) == false)
            {
                _vungleExtras = new VungleInterstitialMediationExtras();
                _vungleExtras.SetAllPlacements(new string[] { _vungle_IS_AOS_PlacementID });
            }
        }

        // Vungle extras are attached only when the matching placement ID is non-empty.
        if (_vungleExtras != null)
        {
            _requestBuilder.AddMediationExtras(_vungleExtras);
        }


        // --------------------------------------------------------------------------------------
        // --- COPPA And GDPR
        // --------------------------------------------------------------------------------------
        // --- COPPA
        // --------------------------------------------------------------------------------------
        if (DorteRia.FamilyPolicyInfo.Instance.IsCOPPAUser)
        {
            // Child-directed treatment is set to true only for flagged users; it is not set
            // explicitly otherwise.
            _requestBuilder.TagForChildDirectedTreatment(true);
        }

        // --------------------------------------------------------------------------------------
        // --- GDPR
        // --------------------------------------------------------------------------------------

        if (DorteRia.FamilyPolicyInfo.Instance.IsGDPRUser)
        {
            // Marks requests from users flagged under GDPR as under the age of consent.
            _requestBuilder.AddExtra("tag_for_under_age_of_consent", "true");
        }

        // A null or empty rating leaves max_ad_content_rating out of the request.
        string _userAdRating = DorteRia.FamilyPolicyInfo.Instance.UserAdRating;
        if (!string.IsNullOrEmpty(_userAdRating))
        {
            _requestBuilder.AddExtra("max_ad_content_rating", _userAdRating);
        }

        return _requestBuilder.Build();
    }



    /// <summary>
    /// SDK initialization must come before the load calls; rewarded handlers are attached once to
    /// the shared RewardBasedVideoAd instance here, while interstitial handlers are attached per
    /// object in RequestInterstitial.
    /// </summary>
    void Start()
    {
        // 대충 광고관련 초기화 
        MobileAds.SetiOSAppPauseOnBackground(true);
        MobileAds.Initialize(_googleAppId);


        // AppLovin 초기화
        GoogleMobileAds.Api.Mediation.AppLovin.AppLovin.Initialize();

        // 보상형 
        #region rewardBasedVideo callback 등록
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts playing.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        #endregion

        // Both ad kinds start loading immediately so they can be ready when first shown.
        RequestRewardBasedVideo();

        //전면 
        RequestInterstitial();

    }



    // 보상형 함수
    public void RequestRewardBasedVideo()
    {
        // The ad unit is chosen at call time, so a change in the COPPA flag affects only later
        // loads.
        string _adId = string.Empty;
        if (DorteRia.FamilyPolicyInfo.Instance.IsCOPPAUser == true)
        {
            _adId = _coppaRewardid;
        }
        else
        {
            _adId = _rewardid;
        }

        // CreateAdRequest with its default argument attaches the rewarded-video Vungle placement.
        rewardBasedVideo.LoadAd(CreateAdRequest(), _adId);
    }

    /// <summary>
    /// False before Start has fetched the shared rewarded instance; otherwise it reports the SDK's
    /// loaded state.
    /// </summary>
    public bool IsRwdAdLoaded()
    {
        if (rewardBasedVideo == null)
            return false;

        return rewardBasedVideo.IsLoaded();
    }

    //보상형을....
    public void ShowRewardAd(string _rwdType, int _rwdValue, System.Action _rewardCallBack = null)
    {
        // When nothing is loaded, the call returns silently and the callback is neither stored nor
        // run.
        if (IsRwdAdLoaded() == false)
            return;

        rwdType = _rwdType;
        rwdValue = _rwdValue;

        // Only the latest callback is kept; it runs on the rewarded event, not when the ad closes.
        this.rewardCallBack = _rewardCallBack;
        rewardBasedVideo.Show();

    }



    /// <summary>
    /// The rewarded load, failure, open, start, close and leave handlers only print their event.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// The SDK-supplied type and amount are only logged; the game's reward comes from the callback
    /// stored by ShowRewardAd.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);

        StartCoroutine(HandleRewardedAdReward());
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    /// <summary>
    /// Waits one frame before running the stored callback, so it runs from Unity's coroutine loop
    /// rather than inside the ad event handler; a null callback is skipped.
    /// </summary>
    private IEnumerator HandleRewardedAdReward()
    {
        yield return null;
        if (rewardCallBack != null)
            rewardCallBack();
    }



    //전면
    public void RequestInterstitial()
    {
        string _adId = string.Empty;
        if (DorteRia.FamilyPolicyInfo.Instance.IsCOPPAUser == true)
        {
            _adId = _coppaInterstitialID;
        }
        else
        {
            _adId = _interstitialID;
        }

        //Destoy Previous Interstitial
        if (interstitial != null)
        {
            // Detaching the handlers before Destroy keeps the discarded ad from calling back into
            // this component.
            interstitial.OnAdLoaded -= HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad -= HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening -= HandleInterstitialOpened;
            interstitial.OnAdClosed -= HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication -= HandleInterstitialLeftApplication;

            interstitial.Destroy();
        }
        // Interstitial objects are single-use in the Google Mobile Ads SDK, so each request builds
        // a new one for the chosen ad unit.
        interstitial = new InterstitialAd(_adId);


        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Passing true selects the interstitial Vungle placement in CreateAdRequest.
        interstitial.LoadAd(CreateAdRequest(true));
    }

    /// <summary>
    /// False until RequestInterstitial has created an ad object.
    /// </summary>
    public bool IsInterstitialAdLoaded()
    {
        if (interstitial == null)
            return false;

        return interstitial.IsLoaded();
    }

    /// <summary>
    /// Shows the ad only when it is loaded; otherwise it just logs.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (IsInterstitialAdLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }

    /// <summary>
    /// Shows the interstitial only once at least _timingValue seconds have passed since the stored
    /// auth time; for example, an auth time ten minutes after the epoch gives 600, and with
    /// Util.GetUnixTime at 1000 the gap is 400, so "300" shows the ad and "500" does not.
    /// </summary>
    public void ShowInterstitialAdByFixedTime(string _timingValue)
    {
        // Subtracting the Unix epoch turns the parsed auth time into seconds; DateTime.Parse
        // throws if the stored string is not a date.
        TimeSpan ts = DateTime.Parse(UserData._intstiData._authTime) - new DateTime(1970, 1, 1, 0, 0, 0);
        int _timeStamp = Convert.ToInt32(ts.TotalSeconds);

        int _nowTimeStamp = Util.GetUnixTime();

        // Convert.ToInt32 throws FormatException when _timingValue is not an integer string.
        if ((_nowTimeStamp - _timeStamp) >= Convert.ToInt32(_timingValue))
        {
            if (IsInterstitialAdLoaded())
            {
                interstitial.Show();
            }
            else
            {
                print("Interstitial is not ready yet");
            }
        }
    }

    /// <summary>
    /// The interstitial handlers only print their event; a new ad loads only when
    /// RequestInterstitial is called again.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
}
