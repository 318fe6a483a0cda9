/*
 * Keeps a persistent AppsFlyer component that initializes the SDK on Start and requests the device
 * advertising ID into NetworkEntityData.AdvertisingID. Events go through the static trackEventLog,
 * which forwards them to AppsFlyer.trackRichEvent unless logEnabled is false.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyerManager : MonoBehaviour {

    /// <summary>
    /// Static switch checked by trackEventLog; while it is false, every event is dropped.
    /// </summary>
    public static bool logEnabled = true;
	/*********************************************************************
     * AppsFlyerRealization  -  SDK 에 정보를 넘겨주는 함
     * *******************************************************************/
	private static AppsFlyerManager _instance;

    public static AppsFlyerManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(AppsFlyerManager)) as AppsFlyerManager;
                if (_instance == null)
                {
                    GameObject container = new GameObject();
                    // A container created by the getter is hidden in the hierarchy and not saved
                    // with the scene.
                    container.hideFlags = HideFlags.HideAndDontSave;
                    _instance = container.AddComponent<AppsFlyerManager>();
                }
            }

            return _instance;
        }
    }

    public void generate()
    {
        print("AppsFlyerManager is Generated!");
    }

    public static void trackEventLog(string _eventName, Dictionary<string, string> _params)
    {
        if (logEnabled == false) 
            return;

        AppsFlyer.trackRichEvent(_eventName, _params);
    }


    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Static, so the lambda is created only once per process, even if Start runs again.
    /// </summary>
    static UnityEngine.Application.AdvertisingIdentifierCallback apy;
    // Start is called before the first frame update
    void Start()
    {
        // APPSFLYER SDK 초기화
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APPSFLYER_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");

        if (apy == null)
        {
            apy = (adverId, limitedTracking, error) =>
            {
                Debug.LogWarning("================================= advertisingId " + adverId + " " + limitedTracking + " " + error);
                NetworkEntityData.AdvertisingID = adverId;
            };
        }
        // The request is asynchronous: the callback stores the ID later, so the log below may
        // still print the earlier value.
        Application.RequestAdvertisingIdentifierAsync(apy);

        Debug.Log("==========AppsFlyerManager ======================= advertisingId :" + NetworkEntityData.AdvertisingID);
    }
}
