/*
 * Starts AppsFlyer tracking with the dev key and Android package name set in the Inspector, either
 * from Start when autoInit is on or when InitializeAppsFlyer is called directly.
 */
using UnityEngine;

namespace Pritavel.AppsFlyerEvent {
    public class AppsFlyerEvent : MonoBehaviour {

        [SerializeField]
        bool autoInit;
        [SerializeField]
        string androidPackageName;
        [SerializeField]
        string appsFlyerDevKey;

        // Use this for initialization
        void Start() {
            if(autoInit) 
                InitializeAppsFlyer();
        }

        public void InitializeAppsFlyer() {
            AppsFlyer.setAppsFlyerKey(appsFlyerDevKey);
            AppsFlyer.setAppID(androidPackageName);
            AppsFlyer.init(appsFlyerDevKey, "AppsFlyerTrackerCallbacks");
        }
    }
}
