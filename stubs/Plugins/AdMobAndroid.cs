/*
 * Stand-in for the AdMob Android ad plug-in: no ad is served. It keeps the banner's and the
 * interstitial's state and prints each call.
 */
using UnityEngine;

public enum AdMobAndroidAd
{
    phone320x50
}

public enum AdMobAdPlacement
{
    BottomCenter
}

public static class AdMobAndroid
{
    public static bool bannerShown;
    public static bool interstitialLoaded;
    public static int interstitialsShown;

    public static void init(string id)
    {
        Debug.Log("AdMob init " + id);
    }

    public static void createBanner(string id, AdMobAndroidAd ad, AdMobAdPlacement placement)
    {
        bannerShown = true;
        Debug.Log("AdMob createBanner " + id + " " + ad + " " + placement);
    }

    public static void hideBanner(bool hide)
    {
        bannerShown = !hide;
        Debug.Log("AdMob hideBanner " + hide);
    }

    public static void requestInterstital(string id)
    {
        interstitialLoaded = true;
        Debug.Log("AdMob requestInterstital " + id);
    }

    public static bool isInterstitalReady()
    {
        return interstitialLoaded;
    }

    public static void displayInterstital()
    {
        if (interstitialLoaded)
            interstitialsShown++;
        interstitialLoaded = false;
        Debug.Log("AdMob displayInterstital");
    }
}
