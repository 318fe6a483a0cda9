/*
 * Gates entry into the game on a version check once the network is verified. FixedUpdate sends the
 * server version request one time only, guarded by bReqProtocol. Its callback either shows the
 * update panel, or shows the entry panel and loads the lobby through the loading scene. A second
 * path compares the build version with a store version scraped by a coroutine: versionReady sets
 * bStoreavailable, and the next FixedUpdate compares the two and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class UIPopupCheckUpdate : MonoBehaviour {

    public GameObject checkUpdatePanelObj;
    public GameObject newUpdatePanelObj;
    public GameObject intotheGamePanelObj;

    private bool bReqProtocol;

    public int iOSAppId;
    string iOSurl = "https://itunes.apple.com/lookup?bundleId=";
    string Androidurl = "https://play.google.com/store/apps/details?id=";

    string storeUrliOS = "itms-apps://itunes.apple.com/app/id";
    string storeUrlAndroid = "market://details?id=";

    // 연결돼 있는지 (업데이트 정보를 제대로 받아왔는지)
    private bool bStoreavailable;
    // 현재 버전
    public static string currentVersion;
    // 스토어 버전
    private string storeVersion;
    // 번들 id
    public static string appBundleId;

    // check up에 실패했지만 그래도 시작 해야함
    private bool someProblemGoAhead;

    private void Awake()
    {
        // Forces a 16:9 fullscreen size from the current width. Integer division truncates first,
        // so a width of 1080 gives 1080 / 16 * 9 = 67 * 9 = 603 rather than 607.
        Screen.SetResolution(Screen.width, Screen.width / 16 * 9, true);
        Input.multiTouchEnabled = false;
    }

    void Start()
    {
        // Both values are public statics; appBundleId is appended to the store URLs below.
        appBundleId = BundleVersion.bundleid;
        currentVersion = BundleVersion.bundleversion;
    }

    // 확인이 마무리될때까지 업데이트에서 기다린다
    void FixedUpdate()
    {

        // bReqProtocol is set before the request goes out, so later fixed steps do not resend it
        // while the reply is pending.
        if (GameSceneClass._gIRVManager.CurrentNetStatus == InternetReachabilityVerifier.Status.NetVerified && !bReqProtocol)
        {
            bReqProtocol = true;

            GameSceneClass._gNetworkManager.Protocol_check_version_Req(
                (bool bNewUpdate) =>
                {
                    if (bNewUpdate)
                    {
                        checkUpdatePanelObj.SetActive(false);
                        newUpdatePanelObj.SetActive(true);
                        Debug.LogWarning("================ NewUpdate!!!");
                    }
                    else
                    {
                        Debug.LogWarning("================ 구버전 가동!!!");

                        checkUpdatePanelObj.SetActive(false);
                        newUpdatePanelObj.SetActive(false);
                        intotheGamePanelObj.SetActive(true);

                        goToGameScene();
                    }
                }
                );
        }


        // This block runs only after versionReady, and it clears bStoreavailable at the end, so
        // each store lookup is compared once.
        if (bStoreavailable)
        {
            // 빌드 버전을 가져오는 데 실패해도 접속은 시킨다.
            if (someProblemGoAhead)
            {
                Debug.LogWarning("================ someProblemGoAhead!!!");
                goToGameScene();
            }

            // 버전을 .으로 분할하여 int 배열에 저장
            string[] cv = currentVersion.Split('.');
            string[] sv = storeVersion.Split('.');

            // 버전을 비교하는 방법은...
            // 첫째로 각 배열에서 최상위 항목을 비교한다.
            // 만약 같다면 둘째 항목을 비교한다. 그래도 같다면 셋째항목 비교

            //예 1.3.1 / 1.3.5
            // 3>1이니까 1.3.5가 크다.

            int[] cvi = new int[3];
            int[] svi = new int[3];


            for (int i = 0; i < 3; i++)
            {
                // Missing parts count as 0, so 1.3 compares as 1.3.0. int.Parse throws on a
                // non-numeric part.
                cvi[i] = cv.Length - 1 >= i ? int.Parse(cv[i]) : 0;
                svi[i] = sv.Length - 1 >= i ? int.Parse(sv[i]) : 0;

            }

            bool bUpdate = false;
            bool byourVersionGreater = false;
            // The loop stops at the first part that differs: a lower current part means update, a
            // higher one means no update. Example: 1.4.0 against 1.3.9 stops at the second part,
            // so there is no update even though 0 < 9.
            for (int i = 0; i < 3 && !bUpdate && !byourVersionGreater; i++)
            {
                if (cvi[i] < svi[i])
                {
                    bUpdate = true;
                    break;
                }
                else if (cvi[i] > svi[i])
                {
                    byourVersionGreater = true;
                }
            }

            if (bUpdate)
            {
                checkUpdatePanelObj.SetActive(false);
                newUpdatePanelObj.SetActive(true);
                Debug.LogWarning("================ NewUpdate!!!");
            }
            // 업데이트가 없다면
            else
            {
                // 게임 호출 
                goToGameScene();

                Debug.LogWarning("================ 업데이트 없다. 게임 시작!");
            }

            bStoreavailable = false;

        }
    }


    // 스토어 버전(인터넷으로 접속해서 가장 최근에 올린 앱의 버전을 가져옴)
    void getStoreVersion()
    {
        StartCoroutine(getStoreVersionAndroid());
    }


    IEnumerator getStoreVersionAndroid()
    {
		// This fallback version is passed on when the page yields no match.
		string version = "1.0.0";

		WWW www = new WWW(Androidurl + appBundleId);

		yield return www;

		// Lazily captures the text between softwareVersion"> and the next </div>; spaces are
		// stripped afterwards.
		Regex regex = new Regex(@"softwareVersion\"">(.*?)</div>");
		System.Text.RegularExpressions.Match match = regex.Match(www.text);

		if (match.Groups.Count > 1)
		{
			version = match.Groups[1].ToString().Replace(" ", string.Empty);
            Debug.LogWarning("==== version : " + version);
        }
		else
		{
            Debug.LogWarning("==== someProblem Version : " + version);
            someProblemGoAhead = true;
		}

		versionReady(version);
    }

    /// <summary>
    /// Same flow as the Android coroutine, but it reads the version field from the iTunes lookup
    /// response.
    /// </summary>
    IEnumerator getStoreVersioniOS()
    {
        string version = "1.0.0";

        Regex regex = new Regex("\"version\":\"(.*?)\",");	//정규식 설정
        WWW www = new WWW(iOSurl + appBundleId);
        yield return www;

        System.Text.RegularExpressions.Match match = regex.Match(www.text);

        if (match.Groups.Count > 1)
        {
            version = match.Groups[1].ToString().Replace(" ", string.Empty);
        }
        else someProblemGoAhead = true;

        versionReady(version);
    }

    // 받아온 버전 정보를 저장
    void versionReady(string version)
    {
        // Only fields are set here; FixedUpdate does the comparison on its next step.
        storeVersion = version;
        bStoreavailable = true;
    }

    public void goToStore()
    {
        // Opens the Android market link on every platform.
        Application.OpenURL(storeUrlAndroid + appBundleId);
    }

    /// <summary>
    /// Switches panels only and loads no scene.
    /// </summary>
    public void btnGoMainScene()
    {
        checkUpdatePanelObj.SetActive(false);
        newUpdatePanelObj.SetActive(false);
        intotheGamePanelObj.SetActive(true);

    }
    // MainScene through the loading screen, as the title shown by intotheGamePanelObj does: a direct load dropped the
    // title before it loaded the battle prefabs (Prefabs/Game) MainScene needs.
    public void goToGameScene()
    {
        MGScene.instance.changeSceneWithLoading(eSceneName.Lobby);
    }
}
