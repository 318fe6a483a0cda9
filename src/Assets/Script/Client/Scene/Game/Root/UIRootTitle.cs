/*
 * Title screen root. Awake shows the Chinese title image when the language code is CHN and the
 * normal one otherwise. Start plays the intro sound and triggers the title animation. When that
 * animation ends, it loads every resource under Prefabs/Game/ into DBLoader's prefab dictionary
 * and then switches to the Lobby scene with loading.
 */
using DG.Tweening;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIRootTitle : MonoBehaviour
{
    private StringBuilder _sb;
    private Animator myAni;
    public GameObject _titleNormalImg;
    public GameObject _titleChnImg;

    private string _folderSlash = "/";
    private float remainTime = 2f;

    private void Awake()
    {
        this._sb = new StringBuilder();

        this.myAni = gameObject.GetComponent<Animator>();
        this._titleNormalImg.SetActive(false);
        if (TextLoader._langCode.Equals(eLangCode.CHN))
        {
            this._titleChnImg.SetActive(true);
        }
        else
        {
            this._titleNormalImg.SetActive(true);
        }
    }

    private void Start()
    {
        MGSound.instance.playEff("gt_sfx_etc_intro");
        this.myAni.SetTrigger("StartTitle");
        Util.CallFuncAfterChangedAnimEnd(this, myAni, delegate
        {
            // The prefabs are registered before the scene change starts, so the next scene can
            // look them up.
            loadGamePrefDic();

            MGScene.instance.changeSceneWithLoading(eSceneName.Lobby);
        });
    }

    private void loadGamePrefDic()
    {
        // Clearing the builder first keeps the path from being appended to earlier contents.
        this._sb.Remove(0, this._sb.Length);
        this._sb.AppendFormat("Prefabs{0}Game{0}", this._folderSlash);
        UnityEngine.Object[] tmpPrefs = Resources.LoadAll(this._sb.ToString());
        DBLoader.setPrefabDic(tmpPrefs);
    }
}
