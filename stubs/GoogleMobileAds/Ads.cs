// Stands in for the Google Mobile Ads SDK (plain stand-in): an ad loads a frame after LoadAd (OnAdLoaded on the game loop) and
// stays loaded; Show() opens it and it closes at once (a rewarded video first pays Reward "coin" x1; an interstitial pauses the
// game (Host.Pause) for a frame and closes as it resumes). Each show is written as
// "Ad shown: <kind>" to Debug.Log and kept in MobileAds.Shown.
using System;
using System.Collections.Generic;
using UnityEngine;

// The stand-in network never fails to load and no ad leaves the app: those events never fire.
#pragma warning disable CS0067

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public abstract class MediationExtras
    {
        public Dictionary<string, string> Extras = new Dictionary<string, string>();
    }

    public class AdRequest
    {
        public Dictionary<string, string> Extras { get; private set; }
        public List<MediationExtras> MediationExtras { get; private set; }
        public bool? TagForChildDirectedTreatment { get; private set; }

        public class Builder
        {
            private readonly AdRequest _request = new AdRequest
            {
                Extras = new Dictionary<string, string>(),
                MediationExtras = new List<MediationExtras>()
            };

            public Builder AddExtra(string key, string value)
            {
                _request.Extras[key] = value;
                return this;
            }

            public Builder AddMediationExtras(MediationExtras extras)
            {
                _request.MediationExtras.Add(extras);
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                _request.TagForChildDirectedTreatment = tagForChildDirectedTreatment;
                return this;
            }

            public AdRequest Build()
            {
                return _request;
            }
        }
    }

    public static class MobileAds
    {
        public static readonly List<string> Shown = new List<string>();

        public static void Initialize(string appId)
        {
        }

        public static void SetiOSAppPauseOnBackground(bool pause)
        {
        }

        internal static void Record(string kind)
        {
            Shown.Add(kind);
            Debug.Log("Ad shown: " + kind);
        }
    }

    public class BannerView
    {
    }

    public class InterstitialAd
    {
        private bool _loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            AdsRunner.NextFrame(() =>
            {
                _loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        public void Show()
        {
            if (!_loaded)
            {
                return;
            }
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            MobileAds.Record("interstitial");
            // the full-screen ad sends the game to the background the frame after, and closing it brings it back a frame later
            AdsRunner.NextFrame(() =>
            {
                Host.Pause(true);
                AdsRunner.NextFrame(() =>
                {
                    OnAdClosed?.Invoke(this, EventArgs.Empty);
                    Host.Pause(false);
                });
            });
        }

        public void Destroy()
        {
            _loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd _instance;
        private bool _loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (AdsRunner.Ensure() || _instance == null)
                {
                    _instance = new RewardBasedVideoAd();
                }
                return _instance;
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdsRunner.NextFrame(() =>
            {
                _loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        public void Show()
        {
            if (!_loaded)
            {
                return;
            }
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            MobileAds.Record("rewarded video");
            OnAdRewarded?.Invoke(this, new Reward { Type = "coin", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    // Runs the ad network's answers on the game loop, a frame later. A new runner means a new game world (the old one was destroyed),
    // so the ad state of the old world is dropped.
    internal class AdsRunner : MonoBehaviour
    {
        private static AdsRunner _runner;
        private static readonly Queue<Action> _pending = new Queue<Action>();

        internal static bool Ensure()
        {
            if (_runner != null)
            {
                return false;
            }
            _pending.Clear();
            MobileAds.Shown.Clear();
            GameObject go = new GameObject("AdsRunner");
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            _runner = go.AddComponent<AdsRunner>();
            return true;
        }

        internal static void NextFrame(Action action)
        {
            Ensure();
            _pending.Enqueue(action);
        }

        private void Update()
        {
            for (int n = _pending.Count; n > 0; n--)
            {
                _pending.Dequeue()();
            }
        }
    }
}
