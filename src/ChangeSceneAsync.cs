/*
 * Drives a loading screen that, once enabled, waits one second, then loads MainScene
 * asynchronously and shows progress as a percentage in a text label. Scene activation is held back
 * until loading reaches 0.9.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChangeSceneAsync : MonoBehaviour
{
    AsyncOperation sceneAO;
    [SerializeField]
    GameObject loadingUI;
    [SerializeField]
    Slider loadingProgbar;
    [SerializeField]
    Text loadingText;

    /// <summary>
    /// Unity stops progress at 0.9 while activation is disabled, so this value counts as fully
    /// loaded.
    /// </summary>
    private const float LOAD_READY_PERCENTAGE = 0.9f;
    private delegate void ProgressDelegate(float progress);

    private void OnEnable()
    {
        ChangeScene("MainScene");
    }

    public void ChangeScene(string sceneName)
    {
        loadingText.text = "LOADING...";
        StartCoroutine(LoadingSceneRealProgress(sceneName, OnLoadLevelProgressUpdate));
    }
    IEnumerator LoadingSceneRealProgress(string sceneName, ProgressDelegate progressDelegate)
    {
        yield return new WaitForSeconds(1.0f);
        sceneAO = SceneManager.LoadSceneAsync(sceneName);

        // 다음 씬으로 넘어가지 않게끔 
        sceneAO.allowSceneActivation = false;

        while (!sceneAO.isDone)
        {
            progressDelegate(sceneAO.progress);      // 진행상황을 대리자에게 전달

            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
            {
                sceneAO.allowSceneActivation = true;
            }

            yield return null;
        }
    }

    void OnLoadLevelProgressUpdate(float progress)
    {
        Debug.Log("async.progress: " + progress);

        // Rescales the range 0 to 0.9 onto 0 to 100: progress 0.45 shows 50%, and anything at or
        // above 0.9 shows 100%.
        float __progress = Mathf.Clamp01(progress / LOAD_READY_PERCENTAGE) * 100;
        loadingText.text = string.Format("{0}{1}%", "LOADING...", __progress);
    }
}
