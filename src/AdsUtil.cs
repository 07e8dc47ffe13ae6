/*
 * Shows a Unity ad when one is ready, otherwise skips showing and reports the failure as a
 * tracking event.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsUtil {

    public AdsUtil() {
    }

    public void showInterstitial() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
            NativeController.trackEvent("unity_ad_shown");
        }else {
            NativeController.trackEvent("unity_ad_failed");
        }
    }
}
