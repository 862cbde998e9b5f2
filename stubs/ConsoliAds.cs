// Stand-in for the ConsoliAds ad SDK (an ad service, not rebuilt): says which ad it would show.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowBanner(int sceneIndex) { Debug.Log("ConsoliAds: banner ad for scene " + sceneIndex); }

    public void ShowInterstitial(int sceneIndex) { Debug.Log("ConsoliAds: interstitial ad for scene " + sceneIndex); }
}
