/*
 * Writes the frame rate from FPSCounter._gFramesPerSec into a label every frame as "FPS:n",
 * reusing one StringBuilder that is cleared before each write.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// DB데이터와 관련된 내용을 다루기 위한 선언을 해준다.
using GameDataEditor;

public class UIShowFPS : MonoBehaviour
{
    public Text _myFPS;
    System.Text.StringBuilder _mySb;


    void Awake()
    {
        _mySb = new System.Text.StringBuilder();
    }


    void Update()
    {
        _mySb.Remove(0, _mySb.Length);
        _mySb.AppendFormat("FPS:{0}", FPSCounter._gFramesPerSec.ToString());
        _myFPS.text = _mySb.ToString();
    }
}
