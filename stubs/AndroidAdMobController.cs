// A stand-in for the Android plugin's AdMob part: no ad network; each call does what it asks and says so through Debug.Log.
using System;
using UnityEngine;

public enum GADBannerSize
{
    SMART_BANNER
}

public class GoogleMobileAdBanner
{
    readonly TextAnchor anchor;
    bool shown;

    public GoogleMobileAdBanner(TextAnchor anchor)
    {
        this.anchor = anchor;
    }

    public void Show()
    {
        shown = true;
        Debug.Log("AdMob: banner at " + anchor + " shown: " + shown);
    }

    public void Hide()
    {
        shown = false;
        Debug.Log("AdMob: banner at " + anchor + " shown: " + shown);
    }
}

public class AndroidAdMobController
{
    public static readonly AndroidAdMobController instance = new AndroidAdMobController();
    public static AndroidAdMobController Instance { get { return instance; } }
    public event Action OnInterstitialLoaded = delegate { };
    public event Action OnInterstitialOpened = delegate { };
    bool interstitialReady;

    public void Init(string bannerId, string interstitialId)
    {
        Debug.Log("AdMob: banner " + bannerId + ", interstitial " + interstitialId);
    }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        Debug.Log("AdMob: " + size + " created at " + anchor);
        return new GoogleMobileAdBanner(anchor);
    }

    public void LoadInterstitialAd()
    {
        interstitialReady = true;
        Debug.Log("AdMob: interstitial loaded");
        OnInterstitialLoaded();
    }

    public void ShowInterstitialAd()
    {
        if (!interstitialReady)
            return;
        interstitialReady = false;
        Debug.Log("AdMob: interstitial opened");
        OnInterstitialOpened();
    }
}
