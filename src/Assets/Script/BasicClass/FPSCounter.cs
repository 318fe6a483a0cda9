/*
 * Measures the frame rate in a coroutine started from Start. Each pass samples Time.frameCount and
 * real time, waits frequency seconds, then divides the frames by the real time that passed. The
 * rounded result goes to the property, to a static copy other code can read, and to the assigned
 * Text label. DontDestroyOnLoad keeps the counter running across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;

public class FPSCounter : MonoBehaviour
{
    public int FramesPerSec { get; protected set; }

    private StringBuilder _mySb;

    public static int _gFramesPerSec;

    public Text _myText;

    /// <summary>
    /// The update frequency (seconds).
    /// </summary>
    public float frequency = 0.5f;



    void Awake()
    {
        _mySb = new StringBuilder();
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        StartCoroutine(FPS());
    }

    private IEnumerator FPS()
    {

        // Infinite loop executed every "frequency" seconds.
        while (true)
        {
            // Update the FPS
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            // Frames per real second, rounded; for example 30 frames over 0.5 seconds gives 60.
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
            _gFramesPerSec = FramesPerSec;
            _mySb.Remove(0, _mySb.Length);
            _mySb.AppendFormat("FPS:{0}fps", _gFramesPerSec);
            _myText.text = _mySb.ToString();
        }
    }
}
