// Stand-ins for the game's ads service (AdsManager) and for the Unity Ads SDK (UnityEngine.Monetization).
// No ad is fetched or shown: they keep which banners are up, count interstitials and answer as a test sets.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public bool banner, bannerTop;
    public int interstitials;

    public void showBanner() => banner = true;
    public void hideBanner() => banner = false;
    public void showBannertop() => bannerTop = true;
    public void hideBannertop() => bannerTop = false;
    public void showAdmobUnityInterstitial() => Interstitial();
    public void ShowInterstitial() => Interstitial();

    void Interstitial()
    {
        interstitials++;
        Debug.Log("Interstitial ad " + interstitials);
    }
}

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class ShowAdPlacementContent
    {
        public void Show(ShowAdCallbacks callbacks) => callbacks.finishCallback?.Invoke(Monetization.result);
    }

    public static class Monetization
    {
        /// <summary>Whether an ad is ready and how its view ends; set by a test.</summary>
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;
        public static ShowAdPlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent();
    }
}
