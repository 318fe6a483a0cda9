/*
 * Each frame, once GameSceneClass._gMGGame exists, rewrites the label with the current wave's
 * monster level from UserData._myWaveData, reusing one cleared StringBuilder.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// DB데이터와 관련된 내용을 다루기 위한 선언을 해준다.
using GameDataEditor;


public class UIShowMonsterLevel : MonoBehaviour {


    public Text _MonLevelText;


    System.Text.StringBuilder _mySb;


    // Use this for initialization
    void Awake() {
        _mySb = new System.Text.StringBuilder();
    }

    void Update() {
        if (GameSceneClass._gMGGame == null)
            return;
        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("몬스터 레벨 : {0}", UserData._myWaveData.monLevel);
        _MonLevelText.text = _mySb.ToString();
    }

}
