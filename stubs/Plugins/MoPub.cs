// Stand-in for the MoPub plug-in and the ADX consent dialog (ads are not rebuilt): a banner or
// interstitial request fills on the next frame unless a test sets NoFill; a shown interstitial is
// dismissed on the next frame and the app pauses and resumes; consent completes on the next frame
// with ConsentState, a setting a test can change.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MoPubBase
{
    public enum AdPosition { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }
}

public class MoPubAndroid : MoPubBase
{
    /// <summary>For tests: requests fail with no fill.</summary>
    public static bool NoFill;

    static readonly HashSet<string> shownBanners = new HashSet<string>();

    static MoPubAndroid()
    {
        Engine.Resetting += () =>
        {
            NoFill = false;
            shownBanners.Clear();
        };
    }

    public static bool IsBannerShown(string adUnitId) => shownBanners.Contains(adUnitId);

    public static void LoadBannerPluginsForAdUnits(string[] adUnitIds) => Debug.Log("MoPub: banner units " + string.Join(",", adUnitIds));

    public static void CreateBanner(string adUnitId, AdPosition position) => Engine.Later(() =>
    {
        if (NoFill)
            MoPubManager.OnAdFailedEvent?.Invoke(adUnitId, "NO_FILL");
        else
            MoPubManager.OnAdLoadedEvent?.Invoke(adUnitId, 50f);
    });

    public static void ShowBanner(string adUnitId, bool shouldShow)
    {
        if (shouldShow)
            shownBanners.Add(adUnitId);
        else
            shownBanners.Remove(adUnitId);
    }

    public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds) => Debug.Log("MoPub: interstitial units " + string.Join(",", adUnitIds));

    public static void RequestInterstitialAd(string adUnitId, string keywords, string userDataKeywords) => Engine.Later(() =>
    {
        if (NoFill)
            MoPubManager.OnInterstitialFailedEvent?.Invoke(adUnitId, "NO_FILL");
        else
            MoPubManager.OnInterstitialLoadedEvent?.Invoke(adUnitId);
    });

    public static void ShowInterstitialAd(string adUnitId) => Engine.Later(() =>
    {
        MoPubManager.OnInterstitialDismissedEvent?.Invoke(adUnitId);
        Engine.Pause(true);
        Engine.Pause(false);
    });
}

public static class MoPubManager
{
    public static Action<string, float> OnAdLoadedEvent;
    public static Action<string, string> OnAdFailedEvent;
    public static Action<string> OnInterstitialLoadedEvent;
    public static Action<string, string> OnInterstitialFailedEvent;
    public static Action<string> OnInterstitialDismissedEvent;

    static MoPubManager()
    {
        Engine.Resetting += () =>
        {
            OnAdLoadedEvent = null;
            OnAdFailedEvent = OnInterstitialFailedEvent = null;
            OnInterstitialLoadedEvent = OnInterstitialDismissedEvent = null;
        };
    }
}

public static class ADXGDPRManager
{
    /// <summary>The player's answer: 1 personalised ads, 2 non-personalised.</summary>
    public static int ConsentState = 1;

    static ADXGDPRManager()
    {
        Engine.Resetting += () => ConsentState = 1;
    }

    public static void InitializeWithShowADXConsent(string adUnitId, int zoneId) => Engine.Later(() => ADXGDPR.Complete("ConsentState " + ConsentState));

    public static int GetConsentState() => ConsentState;
}

public static class ADXGDPR
{
    public static event Action<string> OnADXConsentCompleted;

    static ADXGDPR()
    {
        Engine.Resetting += () => OnADXConsentCompleted = null;
    }

    internal static void Complete(string result) => OnADXConsentCompleted?.Invoke(result);
}
