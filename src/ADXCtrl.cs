/*
 * Connects game events to ads and to the no-ads purchase. Awake registers IAPInitCallback with the
 * codeless IAP listener, and once the store is ready NoAdsCheck reads whether ProductsID is owned
 * into GlobalData.IsNoADS, then hides the banner or loads and shows it. IsNoADS then gates
 * interstitials in PlayInterstitial, while rewarded videos ignore it. Ad results come back from
 * ADxEvent as strings: an empty string means success and any other text means failure.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using Pritavel.ADxEvent;

public class ADXCtrl : Singleton<ADXCtrl> {
    public GameObject   ADx;
    /// <summary>
    /// Store product ID of the no-ads item, compared against the store's owned items in NoAdsCheck
    /// and against bought products in NoAdsBuySuccess.
    /// </summary>
    public string       ProductsID;

    void Awake() {
        CodelessIAPStoreListener.Instance.AddInitCallback(IAPInitCallback);
    }

    public void NoAdsCheck() {
        Debug.Log("ADXCtrl::NoAdsCheck() - IsNoADS: " + GlobalData.IsNoADS);
        // An earlier true result skips the store query.
        if (GlobalData.IsNoADS)
            return;

        GlobalData.IsNoADS = CodelessIAPStoreListener.Instance.IsAlreadyBuyItem(ProductsID);
        if (GlobalData.IsNoADS)
            ADxEvent.Instance.ShowBanner(false);

        else {
            ADxEvent.Instance.LoadBanner();
            // ShowBanner only acts on a banner that has already loaded, so on a first check this
            // call returns false while the load just started is still pending.
            ADxEvent.Instance.ShowBanner(true);
        }
    }

    public void OnTestNoADS() {
        GlobalData.IsNoADS = true;
        ADxEvent.Instance.ShowBanner(false);
    }

    void IAPInitCallback(bool success) {
        Debug.Log("ADXCtrl::IAPInitCallback() - success: " + success);
        if (success) {
            NoAdsCheck();
        } else {

        }
    }

    public void NoAdsBuySuccess(Product p) {
        Debug.Log("ADXCtrl::NoAdsBuySuccess() - No ads buy Success !");
        if (p.definition.id == ProductsID) {
            Singleton<UICtrl>.Instance.NoADSPurchase(true);
            GlobalData.IsNoADS = true;
            ADxEvent.Instance.ShowBanner(false);
        }
    }

    public void NoAdsBuyFailed(Product p, PurchaseFailureReason r) {
        Debug.Log("No ads buy failed...");
    }

    public void RestoreFinished(bool success) {
        Debug.Log("Restore Finished :" + success);
        if (success) {

        }
    }


    public void OnCheatFinishedInterstitial(string error) {
        Debug.Log("ADXCtrl::OnFinishedInterstitial() - " + error);
    }

    public void OnCheatFinishedRewardedVideo(string error) {
        Debug.Log("ADXCtrl::OnFinishedRewardedVideo() - " + error);
    }

    public bool PlayInterstitial(Action<string> callback) {
        Debug.Log(string.Format("ADXCtrl::PlayInterstitial() - IsNoADS: {0}, dieCount: {1}", GlobalData.IsNoADS, GlobalData.dieCount));

        // GetInt returns 0 when StageLv was never saved, which passes the >= 0 test.
        int tempStageLv = PlayerPrefs.GetInt("StageLv");

        // An ad shows only on every PlayInterstitial_Count-th death: with a count of 3, dieCount
        // 0, 3 and 6 show an ad, while 1, 2, 4 and 5 skip it.
        if (tempStageLv >= 0 && !GlobalData.IsNoADS && GlobalData.dieCount % GlobalData.PlayInterstitial_Count == 0) {
            Debug.Log("UICtrl.PlayInterstitial() - Call ShowInterstitial");
            // When no interstitial is loaded, this returns false and the callback is not called at
            // all, unlike the skip branch below.
            return ADxEvent.Instance.ShowInterstitial(callback);
        } else {
            // Skipping counts as success: the callback gets an empty string at once, so the caller
            // can carry on.
            if (callback != null)
                callback(string.Empty);
            return false;
        }
    }

    public bool PlayRewardedVideo() {
        Debug.Log("ADXCtrl::IsPlayRewardedVideo()");
        return ADxEvent.Instance.ShowRewaredVideo( OnFinishedRewardedVideo );
    }

    public void OnFinishedRewardedVideo(string err) {
        Debug.Log("ADXCtrl::OnFinishedRewardedVideo() - err: " + err);
        // Any non-empty text, including the failure strings from ADxEvent, reports a failed reward
        // to UICtrl.
        if (err != string.Empty)
            Singleton<UICtrl>.Instance.OnFinishedRewardedVideoCheck(false);
        else {
            Debug.Log("ADXCtrl::OnFinishedRewardedVideo() - Success");
            Singleton<UICtrl>.Instance.OnFinishedRewardedVideoCheck(true);
        }
    }

    public bool PlayRewardedVideoCharUnLock() {
        Debug.Log("ADXCtrl::IsPlayRewardedVideo()");
        return ADxEvent.Instance.ShowRewaredVideo(OnFinishedRewardedVideoCharUnLock);
    }

    public void OnFinishedRewardedVideoCharUnLock(string err) {
        Debug.Log("ADXCtrl::OnFinishedRewardedVideo() - err: " + err);
        // Failures are only logged; the character is granted only on an empty error.
        if(err == string.Empty) {
            Debug.Log("ADXCtrl::OnFinishedRewardedVideo() - Success");
            Singleton<SelectCharCtrl>.Instance.PlayAdsGetChar();
        }
    }


    public void Banner_Load() {
        Debug.Log("ADXCtrl::LoadBanner()");
        ADxEvent.Instance.LoadBanner();
    }

    public void Banner_Show() {
        Debug.Log("ADXCtrl::Banner_Show()");
        ADxEvent.Instance.ShowBanner(true);
    }

    public void Interstitial_Load() {
        Debug.Log("ADXCtrl::Interstitial_Load()");
        ADxEvent.Instance.LoadInterstitial();
    }

    public void Interstitial_Show() {
        Debug.Log("ADXCtrl::Interstitial_Show()");
        // Manual triggers like this one route their results to the OnCheat handlers, which only
        // log them.
        ADxEvent.Instance.ShowInterstitial(OnCheatFinishedInterstitial);
    }

    public void Video_Load() {
        Debug.Log("ADXCtrl::Video_Load()");
        ADxEvent.Instance.LoadRewarededVideo();
    }

    public void Video_Show() {
        Debug.Log("ADXCtrl::Video_Show()");
        ADxEvent.Instance.ShowRewaredVideo(OnCheatFinishedRewardedVideo);
    }
}
