/*
 * Loading screen. Start shows the selected loading-type object, a random Spine animation and the
 * next tooltip in rotation. It then runs a state machine of coroutines: unload unused assets, load
 * MainScene asynchronously for at least one second, then ask MGScene to switch to main. Each state
 * coroutine advances or waits on _myStat. When that loop ends, NextState starts the coroutine
 * named after the current status plus "State", so every status value needs a matching private
 * method.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class UIRootLoading : MonoBehaviour{
    private AsyncOperation _unLoadDone;
    private AsyncOperation _loadLevelDone;

    public eLoadingStatus _myStat = eLoadingStatus.None;

    private StringBuilder _sb;

    private float _myTimeLimit = 0;

    public static int _gLoadingType = 0;
    public GameObject[] _loadingTypeObj;
    public GameObject[] _loadingTooltipObj;

    public Text _txtDesc;

    public Spine.Unity.SkeletonGraphic _spineImg = null;
    public Spine.Unity.SkeletonDataAsset[] _loadingSpineRes;

    void Awake()
    {
        // The game status stays at loading while this screen exists, and OnDisable sets it back to
        // Playing.
        Global._gameStat = eGameStatus.Lodding;
        _sb = new StringBuilder();
    }

    private void OnDisable()
    {
        Global._gameStat = eGameStatus.Playing;
    }

    void Start()
    {
        _myStat = eLoadingStatus.None;

        //로딩타입 선택
        foreach (GameObject go in _loadingTypeObj)
        {
            go.SetActive(false);
        }
        // _gLoadingType is static, so another scene chooses the layout before this screen starts.
        _loadingTypeObj[_gLoadingType].SetActive(true);

        _spineImg.startingAnimation = "Move";
        _spineImg.startingLoop = true;
        _spineImg.skeletonDataAsset = _loadingSpineRes[UnityEngine.Random.Range(0, _loadingSpineRes.Length)];
        _spineImg.Initialize(true);
        _spineImg.gameObject.SetActive(false);
        _spineImg.gameObject.SetActive(true);

        foreach(var Obj in _loadingTooltipObj)
        {
            Obj.SetActive(false);
        }

        // The shared counter post-increments, so the next loading screen shows the next tooltip.
        // Example with 3 tooltips: a count of 2 shows the third one, becomes 3, and wraps to 0.
        _loadingTooltipObj[Environments._tooltipCount++].SetActive(true);

        if (Environments._tooltipCount >= _loadingTooltipObj.Length)
        {
            Environments._tooltipCount = 0;
        }

        NextState();
    }

    IEnumerator NoneState()
    {
        _myStat = eLoadingStatus.Unload;
        // The status is set to Unload before the loop, so the loop exits at once and NextState
        // starts UnloadState.
        while (_myStat == eLoadingStatus.None)
        {
            yield return null;
        }

        NextState();
    }

    IEnumerator UnloadState()
    {
        _unLoadDone = Resources.UnloadUnusedAssets();
        // The collection runs right after the unload starts, and the loop below polls the unload
        // operation each frame.
        GC.Collect();
        while (_myStat == eLoadingStatus.Unload)
        {
            if (_unLoadDone.isDone)
            {
                _myStat = eLoadingStatus.GotoScene;
            }

            yield return null;
        }

        NextState();
    }

    IEnumerator GotoSceneState()
    {
        _loadLevelDone = SceneManager.LoadSceneAsync("MainScene");

        // The one-second countdown means even a fast load keeps this screen visible for at least
        // one second before the status becomes Done.
        _myTimeLimit = 1f;
        while (_myStat == eLoadingStatus.GotoScene)
        {
            _myTimeLimit -= Time.deltaTime;
            if (_loadLevelDone.isDone && _myTimeLimit <= 0)
            {
                _myStat = eLoadingStatus.Done;
            }

            yield return null;
        }

        NextState();
    }

    IEnumerator DoneState()
    {
        MGScene.instance.changeSceneToMain();

        // This loop exits only when other code changes _myStat.
        while (_myStat == eLoadingStatus.Done)
        {
            yield return null;
        }

        NextState();
    }

    void NextState()
    {
        _sb.Remove(0, _sb.Length);
        _sb.Append(_myStat.ToString());
        _sb.Append("State");
        // The method is found by name among non-public instance methods. A status with no matching
        // method gives null here.
        MethodInfo mInfo = this.GetType().GetMethod(_sb.ToString(), BindingFlags.NonPublic | BindingFlags.Instance);
        StartCoroutine((IEnumerator)mInfo.Invoke(this, null));
    }
}
