/*
 * Runs the app's ads as one persistent singleton, with banners and interstitials on the MoPub
 * Android plugin and rewarded videos on Google Mobile Ads. Awake calls Init, which picks ad unit
 * IDs and starts the ADX consent flow; the enabled formats are initialised only once consent
 * completes, each subscribing to its SDK events. Every format keeps init, loading and loaded
 * flags: loads start only when initialised and idle, SDK events set or clear the flags, and
 * showing a fullscreen ad clears loaded. Showing also stores a callback that OnApplicationPause
 * answers on resume, where an empty string means success.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace Pritavel.ADxEvent {
    public class ADxEvent : MonoBehaviour {
        /// <summary>
        /// Set by the first Awake; later copies destroy themselves, so every static caller reaches
        /// that first object.
        /// </summary>
        public static ADxEvent Instance { get; private set; }

        /// <summary>
        /// When false, Init picks the test rewarded-video ID instead of the release one; banner and
        /// interstitial IDs are not affected.
        /// </summary>
        [Header("Check Admob Uses Release key")]
        public bool    UseReleaseKey = true;

        static string IOS_mopubRvAdUnitID = string.Empty;            // 사용하지 않아요.설정하지마세요.
        [Header("[ IOS ID Setting ]===============================")]
        [Header("App ID")]
        public string IOS_appId = string.Empty;
        [Header("배너 ID")]
        public string IOS_bannerAdUnitID = string.Empty;
        [Header("전면광고 ID")]
        public string IOS_interstitialAdUnitID = string.Empty;
        [Header("릴리즈용 보상형 광고 ID")]
        public string IOS_admobRvAdUnitID = string.Empty;
        [Header("테스트용 보상형 광고 ID")]
        public string IOS_Test_admobRvAdUnitID = string.Empty;

        static string Android_mopubRvAdUnitID = string.Empty;              // 사용하지 않아요.설정하지마세요.
        [Space(10)]
        [Header("[ Android  ID Setting ]============================")]
        [Header("App ID")]
        public string Android_appId = string.Empty;
        [Header("배너 ID")]
        public string Android_bannerAdUnitID = string.Empty;
        [Header("전면광고 ID")]
        public string Android_InterstitialAdUnitID = string.Empty;
        [Header("릴리즈용 보상형 광고 ID")]
        public string Android_admobRvAdUnitID = string.Empty;
        [Header("테스트용 보상형 광고 ID")]
        public string Android_Test_admobRvAdUnitID = string.Empty;

        /// <summary>
        /// These working IDs are filled by Init from the Android fields only; every load and show
        /// call reads them rather than the Inspector fields.
        /// </summary>
        private string appID = string.Empty;        // admobapp-id
        private string bannerID = string.Empty;        // mopub-banner-id
        private string interstitialID = string.Empty;        // mopub-interstitial-id
        private string rewardID = string.Empty;        // admob-rv-id

        /// <summary>
        /// When true, InitBanner requests a banner right away; otherwise the first load waits for a
        /// LoadBanner call, such as the one in ADXCtrl.NoAdsCheck.
        /// </summary>
        public bool AutoPlayBanner;

        /// <summary>
        /// These three flags are read in Awake and again in onADXConsentCompleted. A format left
        /// off is never initialised, so its Load and Show calls return false.
        /// </summary>
        [Space(10)]
        [Header("배너 광고 사용")]
        public bool UseBanner;
        [Header("전면광고 사용")]
        public bool UseInterstitial;
        [Header("보상형 광고 사용")]
        public bool UseRewaredVideo;

        /// <summary>
        /// Guards the consent setup, so a second Init call only re-reads the IDs and does not
        /// subscribe the consent handler twice.
        /// </summary>
        private bool _isInitADx;

        /// <summary>
        /// Set by the Init methods; a Load call made before its format is initialised returns
        /// false.
        /// </summary>
        private bool _isInitBanner;
        private bool _isInitInterstitial;
        private bool _isInitRewaredVideo;

        /// <summary>
        /// Loading blocks a second request until a loaded or failed event arrives.
        /// </summary>
        private bool _isLoadingBanner;
        private bool _isLoadingInterstitial;
        private bool _isLoadingRewaredVideo;

        /// <summary>
        /// _isLoadedBanner is set by onAdLoadedEvent and never cleared in this class, so once a
        /// banner loads, LoadBanner stops issuing requests and ShowBanner only toggles it.
        /// </summary>
        private bool _isLoadedBanner;
        private bool _isLoadedInterstitial;
        private bool _isLoadedRewaredVideo;

        /// <summary>
        /// Null until InitRewaredVideo runs; the init and loaded checks keep LoadRewarededVideo and
        /// ShowRewaredVideo from touching it before then.
        /// </summary>
        private static RewardBasedVideoAd _rewardedVideo;

        private Action<string> cbFinishinterstitial;    // 끝났을때 불리는 녀석.
        /// <summary>
        /// Set by the dismissed event; OnApplicationPause reads it to pick success or failure for
        /// the pending callback, then clears it.
        /// </summary>
        private bool intertitialFinishSuccess;          // 전면광고


        private Action<string> cbFinishRewaredVideo;
        /// <summary>
        /// The reward counts as finished only when both this and rewardVideoClosed are true at
        /// resume; either one alone reports failure.
        /// </summary>
        private bool rewardVideoFinishSuccess;
        private bool rewardVideoClosed;


        private static EventHandler<EventArgs> fx = null;

        void Awake() {
            if (Instance == null) {
                Instance = this;
            } else {
                Destroy(this.gameObject);
                // The return keeps a duplicate from running Init before it is destroyed.
                return;
            }

            // Keeps the instance and its SDK event subscriptions alive across scene loads.
            DontDestroyOnLoad(this.gameObject);

            Init(UseBanner, UseInterstitial, UseRewaredVideo);
        }

        public void Init( bool useBanner , bool useInterstitial , bool useRewaredVideo) {
            Debug.Log("ADxEvent::Init() - useBanner:" + useBanner + ", useInterstitial:" + useInterstitial + ", useRewaredVideo:" + useRewaredVideo);

            appID = Android_appId;                         // admobapp-id
            bannerID = Android_bannerAdUnitID;                        // mopub-banner-id
            interstitialID = Android_InterstitialAdUnitID;                       // mopub-interstitial-id
            rewardID = UseReleaseKey ? Android_admobRvAdUnitID : Android_Test_admobRvAdUnitID;    

            if (!_isInitADx) {
                ADXGDPRManager.InitializeWithShowADXConsent(bannerID, 0);       // zoneID 0
                ADXGDPR.OnADXConsentCompleted += onADXConsentCompleted;
                _isInitADx = true;
            }
        }

        /// <summary>
        /// The consent string is only logged; initialisation goes ahead the same way whatever it
        /// holds.
        /// </summary>
        public void onADXConsentCompleted( string s) {
            Debug.Log("ADxEvent::onADXConsentCompleted() " + s);

            if(UseBanner)
                InitBanner();
            
            if(UseInterstitial)
                InitInterstitial();

            if(UseRewaredVideo)
                InitRewaredVideo();
        }

        public void InitBanner() {
            Debug.Log("ADxEvent::InitBanner()");
            string[] adUnitArray = {  bannerID };
            MoPubAndroid.LoadBannerPluginsForAdUnits(adUnitArray);
            MoPubManager.OnAdLoadedEvent += onAdLoadedEvent;
            MoPubManager.OnAdFailedEvent += onAdFailedEvent;
            _isInitBanner = true;
            if (AutoPlayBanner)
                LoadBanner();
        }

        public bool IsLoadedBanner() {
            return _isLoadedBanner;
        }

        public bool LoadBanner() {

            // Returns true only when a request was actually started; not initialised, already
            // loading or already loaded all give false.
            if (!_isInitBanner)
                return false;

            if (_isLoadingBanner || IsLoadedBanner())
                return false;

            Debug.Log("ADxEvent::LoadBanner()");
            _isLoadingBanner = true;
            MoPubAndroid.CreateBanner(bannerID, MoPubBase.AdPosition.BottomCenter);

            return true;
        }


        public bool ShowBanner(bool isShow) {
            // Hiding also needs a loaded banner, so ShowBanner(false) before the first load
            // returns false and does nothing.
            if (!IsLoadedBanner())
                return false;
            Debug.Log("ADxEvent::ShowBanner() - " + isShow);
            MoPubAndroid.ShowBanner(bannerID, isShow);

            return true;
        }

        /// <summary>
        /// The arguments are only logged, so a loaded event from any banner unit marks this banner
        /// as loaded.
        /// </summary>
        void onAdLoadedEvent(string s, float f) {
            Debug.Log("ADxEvent::onAdLoadedEvent() - s : " + s + "f : " + f);
            _isLoadingBanner = false;
            _isLoadedBanner = true;
        }

        void onAdFailedEvent(string s1, string s2) {
            Debug.Log("ADxEvent::onAdFailedEvent() - s1 : " + s1 + "s2 : " + s2);
            // Clearing loading without setting loaded lets the next LoadBanner call retry; nothing
            // retries automatically.
            _isLoadingBanner = false;
        }

        public void InitInterstitial() {
            Debug.Log("ADxEvent::InitInterstitial()");
            string[] adUnitArray = {  interstitialID };
            MoPubAndroid.LoadInterstitialPluginsForAdUnits(adUnitArray);
            MoPubManager.OnInterstitialLoadedEvent += onInterstitialLoadedEvent;
            MoPubManager.OnInterstitialFailedEvent += onInterstitialFailedEvent;
            MoPubManager.OnInterstitialDismissedEvent += onInterstitialDismissedEvent;

            _isInitInterstitial = true;
            // Unlike a banner, an interstitial load is requested as soon as the format is
            // initialised.
            LoadInterstitial();
        }

        public bool IsLoadedInterstitial() {
            return _isLoadedInterstitial;
        }

        public bool LoadInterstitial() {

            if (!_isInitInterstitial)
                return false;

            if (_isLoadingInterstitial || IsLoadedInterstitial())
                return false;

            Debug.Log("ADxEvent::LoadInterstitial()");
            _isLoadingInterstitial = true;
            MoPubAndroid.RequestInterstitialAd(interstitialID, string.Empty, string.Empty);

            return true;
        }


        public bool ShowInterstitial(Action<string> callback) {
            // If nothing is loaded, the result is false and the callback is neither stored nor
            // called.
            if (!IsLoadedInterstitial()) {
                return false;
            }

            Debug.Log("ADxEvent::ShowInterstitial()");

            // A null callback is swapped for the internal logger so that cbFinishinterstitial is
            // non-null after every show; OnApplicationPause resets the flags and reloads only when
            // it is.
            if (callback == null)
                callback = OnFinishinterstitialForInternal;

            cbFinishinterstitial = callback;
            MoPubAndroid.ShowInterstitialAd(interstitialID);
            // The flags are cleared at show time; the next load is requested from
            // OnApplicationPause after the callback is answered.
            _isLoadingInterstitial = false;
            _isLoadedInterstitial = false;

            return true;
        }

        void OnFinishinterstitialForInternal(string err) {
            // Empty text means success, which needs no log.
            if (err == string.Empty)
                return;
            Debug.Log("ADxEvent::OnFinishinterstitialForInternal() - " + err);
        }

        public void onInterstitialLoadedEvent(string s) {
            Debug.Log("ADxEvent::onInterstitialLoadedEvent() - s : " + s);
            _isLoadingInterstitial = false;
            _isLoadedInterstitial = true;
        }

        public void onInterstitialFailedEvent(string s1, string s2) {
            Debug.Log("ADxEvent::onInterstitialFailedEvent() - s1 : " + s1 + "s2 : " + s2);
            _isLoadingInterstitial = false;

            // A load failure is reported only if a callback from a shown ad is still pending. The
            // callback is cleared afterwards, so the resume handler then skips the interstitial
            // branch.
            if (cbFinishinterstitial != null) {
                cbFinishinterstitial("Failed to Load..");
                cbFinishinterstitial = null;
            }
        }

        public void onInterstitialDismissedEvent(string s) {
            Debug.Log("ADxEvent::onInterstitialDismissedEvent() - s : " + s);
            _isLoadingInterstitial = false;
            _isLoadedInterstitial = false;

            // Success is recorded but not reported here; the pending callback is answered from
            // OnApplicationPause.
            intertitialFinishSuccess = true;
        }



        public void InitRewaredVideo() {
            Debug.Log("ADxEvent::InitRewaredVideo()");

            // In this class, MobileAds is initialised with the app ID only here, so only when
            // rewarded video is enabled.
            MobileAds.Initialize(appID );
            _rewardedVideo = RewardBasedVideoAd.Instance;
            _rewardedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            _rewardedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            _rewardedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            _rewardedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            _rewardedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            _rewardedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            _rewardedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

            _isInitRewaredVideo = true;
            LoadRewarededVideo();
        }

        public bool IsLoadedRewaredVideo() {
            return _isLoadedRewaredVideo;
        }

        public bool LoadRewarededVideo() {

            if (!_isInitRewaredVideo)
                return false;

            if (_isLoadingRewaredVideo || IsLoadedRewaredVideo())
                return false;

            Debug.Log("ADxEvent::LoadRewarededVideo() - State:" + ADXGDPRManager.GetConsentState());
            _isLoadingRewaredVideo = true;
            // A consent state of 2 adds the npa=1 extra to the request; otherwise the request is
            // built the same way without it.
            if (ADXGDPRManager.GetConsentState() == 2) {
                AdRequest request = new AdRequest.Builder()
               

                        .AddTestDevice("9DE9223B604909BD").AddExtra("npa", "1")
                .Build();

                _rewardedVideo.LoadAd(request, rewardID);
            } else {
                AdRequest request = new AdRequest.Builder()

                    .AddTestDevice("9DE9223B604909BD")

                .Build();
                _rewardedVideo.LoadAd(request, rewardID);
            }

            return true;
        }

        public bool ShowRewaredVideo(Action<string> callback) {
            Debug.Log("ADxEvent::ShowRewaredVideo()");

            // Unlike ShowInterstitial, a null callback is stored as is. For that video,
            // OnApplicationPause then only resets the flags, without reloading.
            if (!IsLoadedRewaredVideo())
                return false;

            // Replaces any callback still pending from an earlier show.
            cbFinishRewaredVideo = callback;
            _rewardedVideo.Show();
            _isLoadedRewaredVideo = false;
            _isLoadingRewaredVideo = false;

            return true;
        }



        public void HandleRewardBasedVideoLoaded(object sender, EventArgs args) {
            Debug.Log("ADxEvent::HandleRewardBasedVideoLoaded event received: " + _rewardedVideo.MediationAdapterClassName());
            _isLoadingRewaredVideo = false;
            _isLoadedRewaredVideo = true;
        }

        public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
            Debug.Log("ADxEvent::HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
            _isLoadingRewaredVideo = false;

            if (cbFinishRewaredVideo != null) {
                // Reported only to a pending callback, which is then cleared along with both
                // outcome flags.
                cbFinishRewaredVideo("Failed..");
                cbFinishRewaredVideo = null;
                rewardVideoClosed = false;
                rewardVideoFinishSuccess = false;
            }
        }

        void HandleRewardBasedVideoOpened(object sender, EventArgs args) {
            Debug.Log("ADxEvent::HandleRewardBasedVideoOpened event received");
        }

        void HandleRewardBasedVideoStarted(object sender, EventArgs args) {
            Debug.Log("ADxEvent::HandleRewardBasedVideoStarted event received");

        }

        void HandleRewardBasedVideoClosed(object sender, EventArgs args) {
            Debug.Log("ADxEvent::HandleRewardBasedVideoClosed event received");

            // Closing alone is not success; HandleRewardBasedVideoRewarded must also have set
            // rewardVideoFinishSuccess before the resume.
            rewardVideoClosed = true;
        }

        void HandleRewardBasedVideoRewarded(object sender, Reward args) {
            string type = args.Type;
            double amount = args.Amount;
            Debug.Log("ADxEvent::HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);

            _isLoadedRewaredVideo = false;
            rewardVideoFinishSuccess = true;
        }

        public static void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args) {
            Debug.Log("ADxEvent::HandleRewardBasedVideoLeftApplication event received");
        }



        /// <summary>
        /// Unity calls this with true when the app pauses and false when it resumes, so all work
        /// here runs on resume, using the outcome flags the ad events set meanwhile.
        /// </summary>
        void OnApplicationPause(bool focus) {
            if ( focus == false ) {
                Debug.Log("ADxEvent::OnApplicationPause() - Focus Called");

                if (cbFinishinterstitial != null) {
                    // Success depends on the dismissed event having fired before this resume;
                    // otherwise the callback gets failure text.
                    if (intertitialFinishSuccess) {
                        cbFinishinterstitial(string.Empty);
                    } else {
                        cbFinishinterstitial("Failed Interstitial");
                    }

                    _isLoadingInterstitial = false;
                    _isLoadedInterstitial = false;
                    cbFinishinterstitial = null;
                    intertitialFinishSuccess = false;

                    Debug.Log("ADxEvent::OnApplicationPause() - Call LoadInterstitial()");
                    LoadInterstitial();
                }

                if (cbFinishRewaredVideo != null) {
                    // Example: a video watched until the reward and then closed sets both flags,
                    // so the callback gets an empty string and ADXCtrl.OnFinishedRewardedVideo
                    // reports success. Closing early leaves rewardVideoFinishSuccess false and
                    // sends the failure text.
                    if (rewardVideoClosed == true && rewardVideoFinishSuccess == true) {
                        Debug.Log("Reward AD Finished!!");
                        cbFinishRewaredVideo(string.Empty);
                    } else {
                        Debug.Log("Reward AD Failed!!");
                        cbFinishRewaredVideo("Failed: rewardVideo is gone");
                    }
                    cbFinishRewaredVideo = null;
                    rewardVideoClosed = false;
                    rewardVideoFinishSuccess = false;

                    // A new video is requested after every answered callback, so the next show has
                    // one ready if that load succeeds.
                    LoadRewarededVideo();


                } else if (rewardVideoClosed == true && rewardVideoFinishSuccess == true) {
                    cbFinishRewaredVideo = null;
                    rewardVideoClosed = false;
                    rewardVideoFinishSuccess = false;
                }
            }
        }
    }
}
