/*
 * Runs the stage's wave-clear cycle as a state machine in which each eStageStatus value has a
 * private coroutine of the same name. NextState finds that coroutine by reflection and starts it.
 * Each coroutine loops until it changes _stageStat and then calls NextState, giving None → FadeOut
 * → ChangeBg → FadeIn → Done → None. A victory flag from the stage manager starts the fade to
 * black. During ChangeBg, auto battle restarts the stage and may show an interstitial ad;
 * otherwise the result screen opens. Awake also instantiates the BgStage03 prefab once and keeps
 * its children by name for setSubStageBg.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class MGBg : MonoBehaviour
{
    eStageStatus _stageStat;
    float _subStageTime;
    float _prevPos;
    float _curveTempFloat;
    StringBuilder _sb;

    /// <summary>
    /// Child objects of the instantiated background, keyed by name; two children with the same name
    /// would make Add throw.
    /// </summary>
    Dictionary<string, GameObject> _subObjList;


    void Awake()
    {
        GameSceneClass._mgBg = this;
        _sb = new StringBuilder();

        _subObjList = new Dictionary<string, GameObject>();

        GameObject temp = GameObject.Instantiate(Global._prefabDic[ePrefabs.BgStage03]);
        Transform tempTr = temp.transform;

        for (int i = 0; i < tempTr.childCount; i++)
        {
            _subObjList.Add(tempTr.GetChild(i).name, tempTr.GetChild(i).gameObject);
        }

        _stageStat = eStageStatus.None;
    }

    void Start()
    {
        NextState();
    }

    IEnumerator None()
    {
        // Polls the stage manager's victory flag every frame; ChangeBg clears the flag, so one
        // victory gives exactly one cycle.
        while (eStageStatus.None == _stageStat)
        {
            if (GameSceneClass._gMGGame._gStageManager._bVictory)
            {
                GameSceneClass._gTopBarUiRoot.gameObject.SetActive(false);
                Debug.Log("========= Wave Clear..... Next Wave Loading.....");

                _stageStat = eStageStatus.FadeOut;
            }

            yield return null;
        }

        NextState();
    }

    IEnumerator FadeOut()
    {
        float alpha = 0;

        while (_stageStat == eStageStatus.FadeOut)
        {
            if (alpha < 1)
            {
                // Alpha grows by frame time, so the black panel reaches full opacity after about
                // one second of game time.
                alpha += Time.deltaTime;
            }
            else
            {
                // The state changes on the frame after alpha reaches 1, so the panel is fully
                // black before ChangeBg runs.
                _stageStat = eStageStatus.ChangeBg;
            }

            alpha = Mathf.Clamp(alpha, 0f, 1f);
            Global._blackPannel.color = new Color(Global._blackPannel.color.r, Global._blackPannel.color.g, Global._blackPannel.color.b, alpha);


            yield return null;
        }

        NextState();
    }

    IEnumerator ChangeBg()
    {
        // Waits one frame with the screen black before the stage is reset.
        yield return null;

        // Set before the branching, so FadeIn follows whichever branch runs.
        _stageStat = eStageStatus.FadeIn;



        // Auto battle restarts only outside champion mode; in every other case the result panel is
        // shown.
        if (UserData._autoBattleOnOff == 1 && false == Global._bDuringChampMode)
        {
            MGGameStatistics.instance.initData();
            GameSceneClass._gMGGame._gStageManager.initStageByAutoBattle();
            GameSceneClass._gMGGame._gHeroManager.setHerosToBase(eTeam.Team1);
            Util.CallStopAllCoroutine(this);
            GameSceneClass._gMGGame._gStageManager._bAutoInstOn = false;
            // In a TEST build, an interstitial is shown after every cleared wave.
            if (DBLoader.gameVersionDts[0].BuildType.Equals("TEST"))
            {
                GameSceneClass._gMGGame._gStageManager._bAutoInstOn = true;
                AdNetworkManager.instance.ShowInterstitialAd();
            }
            else
            {
                // Condition "2": the ad shows when the auto-battle win count equals the configured
                // value, and the count is then reset to 0.
                if (Global._intstConditionDic.ContainsKey("2") && Global._intstConditionDic["2"].is_target.Equals("Y"))
                {
                    int value = System.Convert.ToInt32(Global._intstConditionDic["2"].ad_info.condition_value);
                    if (UserData._myAutoBalData.winCount == value)
                    {
                        UserData._myAutoBalData.winCount = 0;
                        AdNetworkManager.instance.ShowInterstitialAdByFixedTime(Global._intstConditionDic["2"].ad_info.timing_value);
                        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(16, 1);
                        GameSceneClass._gMGGame._gStageManager._bAutoInstOn = true;
                    }
                }

                if (Global._intstConditionDic.ContainsKey("3") && Global._intstConditionDic["3"].is_target.Equals("Y"))
                {
                    // Condition "3": counts cleared waves and shows the ad on each multiple of the
                    // configured value; for example, a value of 4 fires on the 4th wave, resets,
                    // and fires again 4 waves later.
                    UserData._intstiData._waveMultipleClearCnt++;
                    int value = System.Convert.ToInt32(Global._intstConditionDic["3"].ad_info.condition_value);
                    if (UserData._intstiData._waveMultipleClearCnt % value == 0)
                    {
                        UserData._intstiData._waveMultipleClearCnt = 0;
                        AdNetworkManager.instance.ShowInterstitialAdByFixedTime(Global._intstConditionDic["3"].ad_info.timing_value);
                        GameSceneClass._gNetworkManager.Protocol_log_interstitial_Req(17, 1);
                        GameSceneClass._gMGGame._gStageManager._bAutoInstOn = true;
                    }
                }
                // When either ad was shown, _bAutoInstOn stays true and the wave is not started
                // here.
                if (!GameSceneClass._gMGGame._gStageManager._bAutoInstOn)
                {
                    GameSceneClass._gMGGame._gStageManager.startWave();
                }

            }
        }
        else
        {
            GameSceneClass._gGameUiRoot._resultObj.SetActive(true);
        }

        GameSceneClass._gMGGame._gStageManager._bVictory = false;
        NextState();
    }

    IEnumerator FadeIn()
    {
        float alpha = 1f;

        while (_stageStat == eStageStatus.FadeIn)
        {
            if (alpha > 0)
            {
                alpha -= Time.deltaTime;
            }
            else
            {
                _stageStat = eStageStatus.Done;
            }

            alpha = Mathf.Clamp(alpha, 0f, 1f);
            Global._blackPannel.color = new Color(Global._blackPannel.color.r, Global._blackPannel.color.g, Global._blackPannel.color.b, alpha);
            yield return null;
        }

        NextState();

    }

    IEnumerator Done()
    {
        yield return null;
        _stageStat = eStageStatus.None;
        NextState();
    }

    protected void NextState()
    {
        // The method name must match the enum value exactly and be a private instance method
        // returning IEnumerator; otherwise mInfo is null and the Invoke call throws.
        MethodInfo mInfo = this.GetType().GetMethod(_stageStat.ToString(), BindingFlags.Instance | BindingFlags.NonPublic);

        StartCoroutine((IEnumerator)mInfo.Invoke(this, null));
    }


    public void setSubStageBg(string mapName)
    {
        // Activates only the child whose name equals mapName and hides the rest; an unknown name
        // hides them all.
        foreach(var item in _subObjList)
        {
            if (item.Key == mapName)
                item.Value.SetActive(true);
            else
                item.Value.SetActive(false);
        }
    }
}
