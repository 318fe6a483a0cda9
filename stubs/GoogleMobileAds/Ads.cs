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
    }

    // Nothing reads a request: the stand-in network fills every one.
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public Builder AddMediationExtras(MediationExtras extras)
            {
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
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

    // What both kinds of ad share: loading, and the events around a show.
    public abstract class Ad
    {
        protected bool _loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected void Load()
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

        // False when nothing is loaded to show.
        protected bool Open()
        {
            if (_loaded)
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
            }
            return _loaded;
        }

        protected void Close()
        {
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            if (!Open())
            {
                return;
            }
            MobileAds.Record("interstitial");
            // the full-screen ad sends the game to the background the frame after, and closing it brings it back a frame later
            AdsRunner.NextFrame(() =>
            {
                Host.Pause(true);
                AdsRunner.NextFrame(() =>
                {
                    Close();
                    Host.Pause(false);
                });
            });
        }

        public void Destroy()
        {
            _loaded = false;
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        private static RewardBasedVideoAd _instance;

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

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
            Load();
        }

        public void Show()
        {
            if (!Open())
            {
                return;
            }
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            MobileAds.Record("rewarded video");
            OnAdRewarded?.Invoke(this, new Reward { Type = "coin", Amount = 1 });
            Close();
        }
    }

    // Runs the ad network's answers on the game loop, a frame later. A new runner means a new game world (the old one was destroyed),
    // so the ad state of the old world is dropped.
    internal static class AdsRunner
    {
        private static FrameQueue _runner;

        internal static bool Ensure()
        {
            if (_runner != null)
            {
                return false;
            }
            MobileAds.Shown.Clear();
            _runner = FrameQueue.Make("AdsRunner");
            return true;
        }

        internal static void NextFrame(Action action)
        {
            Ensure();
            _runner.Add(action);
        }
    }
}
