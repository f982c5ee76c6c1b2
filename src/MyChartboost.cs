/*
 * Static wrappers over Chartboost at the default location; each show call caches the next ad right
 * away, and Start caches an interstitial at launch. The forced parameter is not read.
 */
using UnityEngine;
using ChartboostSDK;

public class MyChartboost : MonoBehaviour {
  // Use this for initialization
  void Start() {
    Chartboost.cacheInterstitial(CBLocation.Default);
  }

  public static bool showInterstitial(bool forced = false) {
    Debug.Log("velveren: ShowInterstial() function called");

    Chartboost.showInterstitial(CBLocation.Default);
    Chartboost.cacheInterstitial(CBLocation.Default);

    return true;
  }

  public static void showRewardedVideo() {
    Chartboost.showRewardedVideo(CBLocation.Default);
    Chartboost.cacheRewardedVideo(CBLocation.Default);
  }


}
