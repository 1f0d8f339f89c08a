// Stand-in for the Google Mobile Ads plug-in (ads are not rebuilt): a rewarded video request fills
// on the next frame unless a test sets NoFill; showing one raises opening, started, rewarded (unless
// a test makes the player close it early) and closed on the next frame, then pauses and resumes the
// app as a phone does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("MobileAds: initialized " + appId);
    }

    public class AdRequest
    {
        readonly List<string> testDevices;
        readonly Dictionary<string, string> extras;

        AdRequest(List<string> testDevices, Dictionary<string, string> extras)
        {
            this.testDevices = testDevices;
            this.extras = extras;
        }

        public override string ToString() => "devices " + string.Join(",", testDevices) + " extras " + string.Join(",", extras);

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();
            readonly Dictionary<string, string> extras = new Dictionary<string, string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                extras[key] = value;
                return this;
            }

            public AdRequest Build() => new AdRequest(testDevices, extras);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        /// <summary>For tests: requests fail with no fill.</summary>
        public static bool NoFill;
        /// <summary>For tests: the player closes the video before its reward.</summary>
        public static bool ClosedEarly;

        bool loaded;

        static RewardBasedVideoAd()
        {
            Engine.Resetting += () =>
            {
                Instance = new RewardBasedVideoAd();
                NoFill = ClosedEarly = false;
            };
        }

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("RewardBasedVideoAd: request " + adUnitId + " (" + request + ")");
            Engine.Later(() =>
            {
                if (NoFill)
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                else
                {
                    loaded = true;
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Engine.Later(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                if (!ClosedEarly)
                    OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
                OnAdClosed?.Invoke(this, EventArgs.Empty);
                Engine.Pause(true);
                Engine.Pause(false);
            });
        }

        public string MediationAdapterClassName() => "StandInAdapter";
    }
}
