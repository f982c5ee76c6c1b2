/*
 * Keeps AdMob ad IDs and one banner, one interstitial and one rewarded-video object in static
 * fields shared by every caller. Initialize has to run first: it stores the three IDs and loads
 * one ad of each kind, and the request methods read those IDs, which are null before then. After
 * each show, a new load is requested so the next call finds an ad ready. A granted AdMob reward
 * goes to AdsSettings.handleCompletedRewardedVideo, where the Chartboost completion also ends.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdmobScript : MonoBehaviour {

  public static string bannerID = null;
  public static string interstialID = null;
  public static string rewardedVideoID = null;

  public static BannerView bannerView;
  public static InterstitialAd interstitial;
  public static RewardBasedVideoAd rewardBasedVideo;

  public static bool rewardBasedEventHandlersSet = false;

  void Start() {
  }


  // Admob should be initialized here (before any ads shows up)
  internal static void Initialize(string _interstialID, string _bannerID, string _rewardedVideoID) {
    print("Admob Inititlized");
    bannerID = _bannerID;
    interstialID = _interstialID;
    rewardedVideoID = _rewardedVideoID;

		RequestInterstial();
		RequestAdmobRewardBasedVideo();
		RequestBanner();
  }

  // Interstitial only
  internal static void RequestInterstial() {
    print("Load Admob Interstial");

    // Replaces the shared interstitial with a new object each time, so callers always test and
    // show the latest one.
    interstitial = new InterstitialAd(interstialID);
    AdRequest request = new AdRequest.Builder().Build();
    interstitial.LoadAd(request);
  }

  //Request Rewarding
  internal static void RequestAdmobRewardBasedVideo() {
    // The SDK hands back one shared rewarded-video object, so each call reloads that same object.
    rewardBasedVideo = RewardBasedVideoAd.Instance;

    AdRequest request = new AdRequest.Builder().Build();
    rewardBasedVideo.LoadAd(request, rewardedVideoID);

    // The flag stops the handler from being added again on every reload of the shared object,
    // which would grant one reward per subscription.
    if (!rewardBasedEventHandlersSet) {
      rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
      rewardBasedEventHandlersSet = true;
    }
  }

  // Handle Rewarding Events
  internal static void HandleRewardBasedVideoRewarded(object sender, Reward args) {
    string type = args.Type;
    double amount = args.Amount;
    print("velveren: " +
                        "User rewarded with: " +
                        amount.ToString() + " " + type);

    // The cast drops any fraction, so 2.7 becomes 2; the value is only logged and passed on.
    int reward = (int)amount;

    //Much simpler to call update GUI then call each and everyone one at a time
    AdsSettings.UpdateGUI();
    Debug.Log("velveren: Admob Ads. Reward: " + reward);

    // velveren: merge with chartboost version
    AdsSettings.handleCompletedRewardedVideo(reward);
  }

  internal static bool ShowInterstitial() {
    // Both branches request a new interstitial, and the result is true even when nothing was
    // shown.
    if (interstitial.IsLoaded()) {
      print("velveren: Admob Interstial Loaded, show now!");
      interstitial.Show();
      RequestInterstial();
    } else {
      RequestInterstial();
      print("velveren: Admob Interstial Not Loaded, request!");
    }

    return true;
  }

  internal static void ShowAdmobRewardedVideo() {
    // Falls back to Chartboost when AdMob has no video, and reloads AdMob on either path.
    if (rewardBasedVideo.IsLoaded()) {
			Debug.Log("velveren: MyADMobScript.cs - Admob Rewarded Video");
			rewardBasedVideo.Show();
			RequestAdmobRewardBasedVideo();
		} else {
			Debug.Log("velveren: MyADMobScript.cs - Chartboost Rewarded Video");
			MyChartboost.showRewardedVideo();
			RequestAdmobRewardBasedVideo();
		}
	}

  private AdRequest createAdRequest() {
    return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
  }

  internal static void RequestBanner() {
    bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
    AdRequest request = new AdRequest.Builder().Build();
    bannerView.LoadAd(request);
  }

  internal static void DestroyBanner() {
    // Returns without action when no banner has been created yet.
    if (bannerView == null) {
      return;
    }
    bannerView.Hide();
    bannerView.Destroy();
  }

  internal static void HideBanner() {
    if (bannerView == null) {
      return;
    }
    bannerView.Hide();
  }

  internal static void ShowBanner() {
    if (bannerView == null) {
      return;
    }
    bannerView.Show();
  }

  internal static void initInterstitial() {
  }
}
