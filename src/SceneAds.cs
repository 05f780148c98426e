using UnityEngine;

/// <summary>
/// Each scene's ads through ConsoliAds. Once the remove-ads purchase is made, no banner or
/// interstitial is shown. A watched rewarded video sets GameManager.rewardedVideoStatus.
/// </summary>
public class SceneAds : MonoBehaviour
{
    void Awake()
    {
        ConsoliAds.Instance.onRewardedVideoAdCompleted += OnRewardedVideoCompleted;
    }

    bool AdsRemoved()
    {
        return PlayerPrefsX.GetBool("jetfighter_remove_ads");
    }

    public void SceneAdMethod(int scene)
    {
        if (!AdsRemoved())
        {
            ConsoliAds.Instance.ShowInterstitial(scene);
        }
    }

    public void ShowBannerMethod()
    {
        if (!AdsRemoved())
        {
            ConsoliAds.Instance.ShowBanner();
        }
    }

    public void HideBannerMethod()
    {
        if (!AdsRemoved())
        {
            ConsoliAds.Instance.HideBanner();
        }
    }

    public void RewardVideoMethod()
    {
        ConsoliAds.Instance.ShowRewardedVideo(Application.loadedLevel);
    }

    void OnRewardedVideoCompleted()
    {
        Singleton<GameManager>.Instance.rewardedVideoStatus = true;
    }
}
