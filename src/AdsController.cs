/*
 * Wraps the Android AdMob controller as a lazily created, scene-persistent singleton that places
 * one smart banner and tracks whether an interstitial is ready. Init must run first: it passes the
 * ad unit IDs on, hooks the loaded and opened events, and creates the banner that ShowAds later
 * shows or hides.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {
    static AdsController instance;
    public static AdsController Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("AdsController");
                instance = obj.AddComponent<AdsController>();    
                GameHandler.MakeChildOfGameParent(obj.transform);
                DontDestroyOnLoad(obj);
            }
            return instance;
        }
    }
    public enum AdPosition
    {
        TOP,
        BOTTOM
    }
    GoogleMobileAdBanner banner1;
    /// <summary>
    /// Set by the loaded event and cleared by the opened event, so an opened interstitial is not
    /// shown again until another load finishes.
    /// </summary>
    bool IsInterstisialsAdReady;
    public void Init(string AdBannerID, string AdInterstitialID, AdPosition adPosition)
    {
        AndroidAdMobController.instance.Init(AdBannerID, AdInterstitialID);
        AndroidAdMobController.Instance.OnInterstitialLoaded += OnInterstisialsLoaded;
        AndroidAdMobController.Instance.OnInterstitialOpened += OnInterstisialsOpen;
        if (adPosition == AdPosition.BOTTOM)
            banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        else if (adPosition == AdPosition.TOP)
            banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
    }
    void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
    }
    void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }
    public void ShowAds(bool value)
    {
        if (value)
            banner1.Show();
        else
            banner1.Hide();
    }
    public void ShowIntertitialAd()
    {
        if (IsInterstisialsAdReady)
            AndroidAdMobController.instance.ShowInterstitialAd();

        // Requested on every call, whether or not an ad was shown, so a later call can find one
        // loaded.
        AndroidAdMobController.instance.LoadInterstitialAd();
    }
}
