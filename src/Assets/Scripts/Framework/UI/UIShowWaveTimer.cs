/*
 * Shows the current wave number and a slider for the time left in the wave. The label is set on
 * enable and refreshed each frame while a game exists.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIShowWaveTimer : MonoBehaviour
{
    public Slider _wavSlider;
    public Text _waveNumText;
    private int _prevWavInt;
    private int _curWavInt;
    private StringBuilder _mySb;

    private void Awake()
    {
        _mySb = new StringBuilder();
    }

    private void OnEnable()
    {
        _waveNumText.text = string.Format("WAVE {0}", UserData._myWaveData.idx);
        _waveNumText.transform.localPosition = new Vector2(0, 2.8f);
    }

    private void Update()
    {
        if (GameSceneClass._gMGGame == null)
            return;

        _waveNumText.text = string.Format("WAVE {0}", UserData._myWaveData.idx);

        _curWavInt = Mathf.FloorToInt(
            GameSceneClass._gMGGame._gWaveManager.remainWaveTime);

        if (_prevWavInt != _curWavInt)
        {
            _prevWavInt = _curWavInt;
        }

        // The slider is the ratio of remaining to maximum wave time, e.g. 15 of 30 seconds gives
        // 0.5.
        _wavSlider.value = GameSceneClass._gMGGame._gWaveManager.remainWaveTime /
                           GameSceneClass._gMGGame._gWaveManager.remainWaveMaxTime;
    }
}
