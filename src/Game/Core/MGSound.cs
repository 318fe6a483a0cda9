using System.Collections.Generic;
using UnityEngine;

// Background music and effect sounds by clip name (Resources/Sound/), honouring the BgmOn/EffOn options.
public class MGSound : MGSingleton<MGSound>
{
    const string SOUND_PATH = "Sound/";

    Dictionary<string, AudioClip> _clipDic = new Dictionary<string, AudioClip>();
    List<EffectSource> _effList = new List<EffectSource>();
    AudioSource _bgmSource;
    AudioSource _champSource;
    string _curBgm;

    public static MGSound _instance
    {
        get { return instance; }
    }

    // Loads the clips and the sound options saved by the option popup (on when never set).
    public void init()
    {
        _clipDic.Clear();
        AudioClip[] clips = Resources.LoadAll<AudioClip>(SOUND_PATH);
        for (int i = 0; i < clips.Length; i++)
        {
            _clipDic[clips[i].name] = clips[i];
        }

        if (_bgmSource == null)
        {
            _bgmSource = gameObject.AddComponent<AudioSource>();
            _bgmSource.loop = true;
            _champSource = gameObject.AddComponent<AudioSource>();
        }

        Environments._bgmOn = PlayerPrefs.HasKey("BgmOn") ? PlayerPrefEx.getInt("BgmOn") : 1;
        Environments._effOn = PlayerPrefs.HasKey("EffOn") ? PlayerPrefEx.getInt("EffOn") : 1;
    }

    public void playBgm(string clipName)
    {
        AudioClip clip;
        if (_bgmSource == null || Environments._bgmOn == 0 || !_clipDic.TryGetValue(clipName, out clip))
        {
            return;
        }
        if (_curBgm == clipName && _bgmSource.isPlaying)
        {
            return;
        }

        _curBgm = clipName;
        _bgmSource.clip = clip;
        _bgmSource.Play();
    }

    public void stopBgm()
    {
        _curBgm = null;
        if (_bgmSource != null)
        {
            _bgmSource.Stop();
        }
    }

    // Plays an effect on a free voice and returns it (null when effects are off or the clip is missing).
    public EffectSource playEff(string clipName, float vol = 1f, bool loop = false)
    {
        AudioClip clip;
        if (Environments._effOn == 0 || !_clipDic.TryGetValue(clipName, out clip))
        {
            return null;
        }

        EffectSource source = null;
        for (int i = 0; i < _effList.Count; i++)
        {
            if (_effList[i].isFree)
            {
                source = _effList[i];
                break;
            }
        }
        if (source == null)
        {
            GameObject go = new GameObject("EffectSource");
            go.transform.SetParent(transform, false);
            go.AddComponent<AudioSource>();
            source = go.AddComponent<EffectSource>();
            _effList.Add(source);
        }

        source.play(clipName, clip, vol, loop);
        return source;
    }

    // Champion skill sounds use their own voice, so a new one cuts the last.
    public void PlayChampEff(string clipName, float vol)
    {
        AudioClip clip;
        if (_champSource == null || Environments._effOn == 0 || !_clipDic.TryGetValue(clipName, out clip))
        {
            return;
        }

        _champSource.Stop();
        _champSource.clip = clip;
        _champSource.volume = vol;
        _champSource.Play();
    }
}
