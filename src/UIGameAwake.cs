/*
 * Bootstraps the game from a hidden component's Awake. Trigonometric data and the character lookup
 * dictionaries are rebuilt on every Awake. The static bInitGame flag limits the rest to the first
 * run: screen options, resource dictionaries, manager singletons, PlayerPrefEx and user data,
 * values copied from the first extra-value row, and finally the first server protocol with
 * local-notification scheduling. Later steps read data prepared by earlier ones, so the order in
 * initBasicData matters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Spine.Unity;
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class UIGameAwake : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scene reloads; once true, later instances skip the one-time setup.
    /// </summary>
    public static bool bInitGame;

    public int _tabletMode = 1;

    private StringBuilder _sb;
    string _strPath;
    string _strPref;

    string _folderSlash;

    void Awake()
    {
        _sb = new StringBuilder();
        // Keeps this object out of the hierarchy view and out of saved scenes.
        this.gameObject.hideFlags = HideFlags.HideAndDontSave;
        initBasicData();
    }

    void initBasicData()
    {
        _folderSlash = "/";
        // These two steps run on every Awake, even when bInitGame is already set.
        Trigonometric.genData();
        generateCharDtsDic();

        if (!bInitGame)
        {
            setGameOptionsOnce();

            Debug.Log("@1");
            initValuesOnce();

            Debug.Log("@2");
            UserData.init();

            Debug.Log("@3");
            UserTownData.Init();
            Debug.Log("@4");
            UserItemData.Init();
            Debug.Log("@5");
            UserSkinData.Init();
            Debug.Log("@6");
            UserStageData.Init();
            Debug.Log("@7");



            // Only the first extra-value row is read; an empty table makes this throw.
            Environments._WAVE_DELAY_TIME = DBLoader.extraValDts[0].WaveSpawnDelay;
            Environments._WP_RATE_TIME = DBLoader.extraValDts[0].WpRateTime;

            // The flag is set before the protocol call, so an exception there does not cause the
            // setup to repeat.
            bInitGame = true;

            // 프로토콜은 제일 마지막으로 보낸다
            callFirstProtocol();
           
        }
    }

    void setGameOptionsOnce()
    {
        Environments._tabletOn = _tabletMode;

        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        // The frame rate is raised to 60 only on handheld devices.
        if (SystemInfo.deviceType == DeviceType.Handheld)
            Application.targetFrameRate = 60;


        // Height is the width scaled to 16:9, so a width of 1920 gives 1080, whatever the real
        // screen height is.
        GameSceneClass._screenSize = new Vector2(Screen.width, Screen.width / 16f * 9f);
    }

    /// <summary>
    /// 게임 초기화 시에 적용되는 이벤트이므로 딱 한번만 호출된다.
    /// </summary>
    void initValuesOnce()
    {
        loadUIPrefDic();
        loadSprDic();
        loadSSdDic();

        PlayerPrefEx.init();

        MGPurchaser.instance.generate();
        MGScene.instance.generate();
        MGTouch.instance.generate();
        MGLayer.instance.generate();
        MGRes.instance.generate();
        AppsFlyerManager.instance.generate();
        MGSound.instance.init();
    }

    /// <summary>
    /// Both branches send the auth-check request; only a LIVE build, as read from the first
    /// game-version row, also manages the daily local notification.
    /// </summary>
    private void callFirstProtocol()
    {
        // 유저 푸쉬 타이틀 텍스트 가져오기.
        string _alarm_title = Global.getText("Alarm_Title");
        string _alarm_script = Global.getText("Alarm_Script");

        if (DBLoader.gameVersionDts[0].BuildType.Equals("LIVE"))
        {
            GameSceneClass._gNetworkManager.Protocol_check_auth_Req();

            
            // 로컬 노티피케이션 재알림 설정.
            // 처음으로 앱을 시작할 시 앱을 종료 후 하루가 지나면 노티피케이션이 뜨도록 조건을 만들고
            // 시작 후 노티피케이션이 온 시간으로 부터 하루가 지나면 다시 노티피케이션이 발생하도록 한다.
            if (UserData._LocalPushCheck == 0)
            {
                // With the saved flag still at 0, pending notifications are cleared once and 1 is
                // stored so later runs skip this.
                NotificationManager.CancelAll();        //모두 취소하고 다시 실행
                UserData._LocalPushCheck = 1;
                PlayerPrefEx.setInt("_LocalPushCheck", UserData._LocalPushCheck);
            }

            if (UserData._LocalPushOldTime == string.Empty)
            {
                // With no stored time, a notification is scheduled LocalPushDayTime seconds ahead
                // and the current local time is saved as DateTime.ToBinary text.
                NotificationManager.CancelAll();        //모두 취소하고 다시 실행
                NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(Environments.LocalPushDayTime), _alarm_title, _alarm_script,
                                        new Color(0, 0.6f, 1), NotificationIcon.Bell, false);

                UserData._LocalPushOldTime = System.DateTime.Now.ToBinary().ToString();
                PlayerPrefEx.setString("_LocalPushOldTime", UserData._LocalPushOldTime);
            }

            // Reads the saved text back with Convert.ToInt64 and FromBinary; with LocalPushDayTime
            // at 86400, a time saved 90000 seconds ago passes the check below, so a notification
            // is queued, a new time is saved and the ad count is reset, while 80000 seconds does
            // nothing.
            long temp = Convert.ToInt64(UserData._LocalPushOldTime);
            DateTime oldDate = DateTime.FromBinary(temp);
            DateTime newDate = DateTime.Now;

            if ((newDate - oldDate).TotalSeconds > Environments.LocalPushDayTime)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(Environments.LocalPushDayTime), _alarm_title, _alarm_script,
                            new Color(0, 0.6f, 1), NotificationIcon.Bell, false);

                UserData._LocalPushOldTime = System.DateTime.Now.ToBinary().ToString();
                PlayerPrefEx.setString("_LocalPushOldTime", UserData._LocalPushOldTime);
                UserData.ResetAdCnt();
            }
        }
        else
        {
            GameSceneClass._gNetworkManager.Protocol_check_auth_Req();
        }
    }

    /// <summary>
    /// Maps each character row's IndexName to the ePrefabs member of that name; Enum.Parse throws
    /// on a name with no member, and Dictionary.Add throws on a repeated name.
    /// </summary>
    void generateCharDtsDic()
    {
        Global._charBasicDtDic = new Dictionary<ePrefabs, GameDataEditor.GDECharacterBasicData>();
        Global._charGrowthDtDic = new Dictionary<ePrefabs, GameDataEditor.GDECharacterGrowthData>();

        for (int i = 0; i < DBLoader.characterBasicDts.Count; i++)
        {
            Global._charBasicDtDic.Add((ePrefabs)Enum.Parse(typeof(ePrefabs), DBLoader.characterBasicDts[i].IndexName), DBLoader.characterBasicDts[i]);
        }

        for (int i = 0; i < DBLoader.characterGrowthDts.Count; i++)
        {
            Global._charGrowthDtDic.Add((ePrefabs)Enum.Parse(typeof(ePrefabs), DBLoader.characterGrowthDts[i].IndexName), DBLoader.characterGrowthDts[i]);
        }
    }

    void loadUIPrefDic()
    {
        Global._prefabDic = new Dictionary<ePrefabs, GameObject>();

        // The shared StringBuilder is cleared before each path; with _folderSlash this builds
        // "Prefabs/UI/".
        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat(@"Prefabs{0}UI{0}", _folderSlash);
        Debug.LogWarning(_sb.ToString());
        UnityEngine.Object[] objs = Resources.LoadAll(_sb.ToString());
        DBLoader.setPrefabDic(objs);
    }

    void loadSprDic()
    {
        Global._sprDic = new Dictionary<string, Sprite>();

        _sb.Remove(0, _sb.Length);
        // Sprites from UI/Heroes/, UI/ETC/ and UI/IconTown/ are passed to DBLoader.setSpriteDic in
        // that order, one batch per call.
        _sb.AppendFormat("UI{0}Heroes{0}", _folderSlash);
        Sprite[] sprs = Resources.LoadAll<Sprite>(_sb.ToString());
        DBLoader.setSpriteDic(sprs);

        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat("UI{0}ETC{0}", _folderSlash);
        sprs = Resources.LoadAll<Sprite>(_sb.ToString());
        DBLoader.setSpriteDic(sprs);

        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat("UI{0}IconTown{0}", _folderSlash);

        sprs = Resources.LoadAll<Sprite>(_sb.ToString());
        DBLoader.setSpriteDic(sprs);
    }

    void loadSSdDic()
    {
        // Both dictionaries are reset; UI/SSDA/ assets then go to setSSDataAssetDic and TownSpine/
        // assets to setSpineBldgAssetDic.
        Global._SSdDic = new Dictionary<string, SkeletonDataAsset>();
        Global._spineBldgDic = new Dictionary<string, SkeletonDataAsset>();

        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat("UI{0}SSDA{0}", _folderSlash);
        SkeletonDataAsset[] sda = Resources.LoadAll<SkeletonDataAsset>(_sb.ToString());
        DBLoader.setSSDataAssetDic(sda);

        _sb.Remove(0, _sb.Length);
        _sb.AppendFormat("TownSpine{0}", _folderSlash);
        sda = Resources.LoadAll<SkeletonDataAsset>(_sb.ToString());
        DBLoader.setSpineBldgAssetDic(sda);
    }
}
