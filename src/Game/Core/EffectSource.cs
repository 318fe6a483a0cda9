using UnityEngine;

// One effect sound voice of MGSound's pool.
public class EffectSource : MonoBehaviour
{
    public AudioSource mySource { get; private set; }

    float _endTime;

    void Awake()
    {
        mySource = GetComponent<AudioSource>();
    }

    // A looping voice stays taken until stopped; a one-shot frees itself when its clip has played.
    public bool isFree
    {
        get { return !mySource.loop && Time.realtimeSinceStartup >= _endTime; }
    }

    public void play(string clipName, AudioClip clip, float vol, bool loop)
    {
        mySource.clip = clip;
        mySource.volume = vol;
        mySource.loop = loop;
        mySource.Play();
        _endTime = Time.realtimeSinceStartup + clip.length;
    }
}
