// Stand-in for the ConsoliAds ad service: it records what it would show. A rewarded video counts
// as watched at once and raises its completion.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
    static ConsoliAds instance;

    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

    public bool bannerShown;
    public readonly List<string> shown = new List<string>();

    public event Action onRewardedVideoAdCompleted;

    public void ShowBanner() { bannerShown = true; }

    public void HideBanner() { bannerShown = false; }

    public void ShowInterstitial(int sceneIndex) { shown.Add("interstitial " + sceneIndex); }

    public void ShowRewardedVideo(int sceneIndex)
    {
        shown.Add("rewarded video " + sceneIndex);
        onRewardedVideoAdCompleted?.Invoke();
    }

    public string MoreFunURL() { return "https://ads.example/more-fun"; }

    public string RateUsURL() { return "https://store.example/rate-us"; }

    /// <summary>Analytics: nothing a player sees, so nothing is recorded.</summary>
    public void LogEvent(string category, string action, string label) { }
}
