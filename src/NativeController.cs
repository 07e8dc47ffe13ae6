using UnityEngine;

public class NativeController {

    public static void showInterstitial() {
        new AdsUtil().showInterstitial();
    }

    public static void trackEvent(string eventName) {
        Debug.Log("trackEvent: " + eventName);
    }
}
