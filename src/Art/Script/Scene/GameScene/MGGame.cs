/*
 * Acts as the scene root. In Awake it registers itself in GameSceneClass and builds the game
 * managers together with the collider and pool objects. Update ticks the stage, wave, hero,
 * champion and boss-wave managers in that order. Collision processing runs in LateUpdate, so it
 * happens after every Update has finished. The application callbacks save user, item and town data
 * on pause, focus loss and quit; on resume they restore the UI, ads and any automatic wave run.
 */
using UnityEngine;

public class MGGame : MonoBehaviour
{
    public MGTeam _gTeamManager;
    public MGStage _gStageManager;
    public MGWave _gWaveManager;
    public MGHero _gHeroManager;
    public MGChamp _gChampManager;
    public MGBossWave _gBossWaveManager;
    public MGTowerGacha _gTowerGachaManager;

    public bool isPaused;

    void Awake()
    {
        GameSceneClass._gMGGame = this;
        GameSceneClass._gColManager = new MGUCCollider2D();
        GameSceneClass._gMGPool = new MGPool();
        _gTeamManager = new MGTeam();
        _gHeroManager = new MGHero();
        _gStageManager = new MGStage();
        _gWaveManager = new MGWave();
        _gChampManager = new MGChamp();
        _gBossWaveManager = new MGBossWave();
        _gTowerGachaManager = new MGTowerGacha();
    }

    void OnEnable()
    {
        // Play data and the shared statistics counters are reset every time this object is
        // enabled, not only on first load.
        GamePlayData.init();
        MGGameStatistics.instance.initData();
    }

    void Update()
    {
        _gStageManager.Update();
        _gWaveManager.Update();
        _gHeroManager.Update();
        _gChampManager.Update();
        _gBossWaveManager.Update();
    }

    void LateUpdate()
    {
        GameSceneClass._gColManager.LateUpdate();
    }

    void OnApplicationFocus(bool pauseStatus)
    {
        isPaused = pauseStatus;
        // Unity passes false when the app loses focus, so the save happens on that call.
        if(!isPaused)
        {
            UserData.SaveAllData();
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            UserTownData.SetOutTime(Util.GetUnixTime());
            UserData.SetBldgCompleteCnt(0);
            
            isPaused = true;

            UserData.SaveAllData();
            UserItemData.SaveData();

            GameSceneClass._gTopBarUiRoot._uiStamina._update = false;
            // The top bar status is refreshed on pause only in BattleGround mode or while an
            // automatic run is on.
            if(Global._nowGameMode == eNowGameMode.BattleGround || GameSceneClass._gMGGame._gStageManager._bAutoInstOn)
            {
                GameSceneClass._gTopBarUiRoot.setGameStatus();
            }
        }
        else
        {
            GameSceneClass._gTopBarUiRoot._uiStamina.Init();
            GameSceneClass._gNetworkManager.Protocol_check_retention_Req();

            // An automatic run flagged at pause time is restarted once on resume with -1
            // arguments. The flag is then cleared so a later resume does not start it again.
            if(GameSceneClass._gMGGame._gStageManager._bAutoInstOn)
            {
                GameSceneClass._gTopBarUiRoot.setGameStatus();
                GameSceneClass._gMGGame._gStageManager.startWave(-1, -1, -1);
                GameSceneClass._gMGGame._gStageManager._bAutoInstOn = false;
            }

            // Ads are requested only when none is loaded, so repeated resumes do not request again
            // while one is ready.
            if (!AdNetworkManager.instance.IsInterstitialAdLoaded())
                AdNetworkManager.instance.RequestInterstitial();

            if (!AdNetworkManager.instance.IsRwdAdLoaded())
                AdNetworkManager.instance.RequestRewardBasedVideo();

            Screen.fullScreen = true;

            if (GameSceneClass._gTopBarUiRoot != null)
                GameSceneClass._gTopBarUiRoot.TownRewardCheck();

            if (isPaused)
            {
                isPaused = false;
            }
        }
    }

    private void OnApplicationQuit()
    {
        UserData.SaveAllData();
        UserItemData.SaveData();

        UserTownData.SetOutTime(Util.GetUnixTime());
        UserData.SetBldgCompleteCnt(0);
    }
}
