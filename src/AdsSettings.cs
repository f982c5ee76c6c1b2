using UnityEngine;

/// <summary>
/// Persistent singleton that starts both ad networks and turns completed rewarded videos from
/// either network into coins.
/// </summary>
public class AdsSettings : MonoBehaviour {
  //Singleton for Awake Load
  internal static AdsSettings instance = null;

  //Ads network
  internal static string[] adNetworks = { "admob", "chartboost", "admob" };

  static string admobBannerIDAndroid = "YOUR_ADMOB_BANNER_ID_ANDROID";
  static string admobInterstialIDAndroid = "YOUR_ADMOB_INTERSTITIAL_ID_ANDROID";
  static string admobRewardedVideoAndroid = "YOUR_ADMOB_REWARDED_VIDEO_ID_ANDROID";

  static string admobBannerIDIOS = "YOUR_ADMOB_BANNER_ID_IOS";
  static string admobInterstialIDIOS = "YOUR_ADMOB_INTERSTITIAL_ID_IOS";
  static string admobRewardedVideoIOS = "YOUR_ADMOB_REWARDED_VIDEO_ID_IOS";

  public int timeToAds; 
  public int timeToRate;
  public bool isRate = false;
  private static int random = 0;
  private static GameScene gs; 

  //Awake
  void Awake() {
    Debug.Log("velveren: awake function called");

    // check singleton
    if (instance == null) {
      DontDestroyOnLoad(gameObject);
      instance = this;
    }
    else {
      Destroy(gameObject);
      return;
    }

    // init admob
#if UNITY_IOS
    MyAdmobScript.Initialize(admobInterstialIDIOS, admobBannerIDIOS, admobRewardedVideoIOS);
#else
    MyAdmobScript.Initialize(admobInterstialIDAndroid, admobBannerIDAndroid, admobRewardedVideoAndroid);
#endif

    // init chartboost
    ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
    // Cache Chartboost ads up front so the fallback has something ready the first time AdMob has
    // nothing loaded.
    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
  }

	void Start () {
		// Each reward looks the GameScene up again, as a reloaded scene brings a new one
		gs = FindObjectOfType<GameScene>();
	}
	
  //Instance Show Banner   
  public static void showBanner() {
    MyAdmobScript.ShowBanner();
  }


  // Velveren: Combination of admob and chartboost
  // Interstitial Wrapper function
  public static bool showInterstitialCombination() {
    Debug.Log("velveren: AdsSettings.cs - showInterstitialCombination");

    // first try to admob
    if (MyAdmobScript.interstitial.IsLoaded()) {
      //try showing Admob ads. 
      Debug.Log("velveren: admobInterstitial is loaded!");

      MyAdmobScript.interstitial.Show();
      // A loaded interstitial is shown once, so a fresh one is requested right away for the next
      // call.
      MyAdmobScript.RequestInterstial();

    } else {
      // if not then show chartboost ads
      Debug.Log("velveren: admobInterstitial is NOT loaded! Show Chartboost!");
      // AdMob is reloaded even on the fallback path, so the next call can try AdMob first again.
      MyAdmobScript.RequestInterstial();
      MyChartboost.showInterstitial(false);
    }

    return true;
  }


  // Velveren: Combination of admob and chartboost
  // Rewarded Video Wrapper function
  public static void showRewardedVideoCombination() {
    Debug.Log("velveren: showVideo");

    // first try to admob
    if (MyAdmobScript.rewardBasedVideo.IsLoaded()) {
      //try showing Admob ads. 
      Debug.Log("velveren: admobRewardedVideo is loaded!");

      MyAdmobScript.rewardBasedVideo.Show();
      MyAdmobScript.RequestAdmobRewardBasedVideo();
      
    } else {
      // if not then show chartboost ads
      Debug.Log("velveren: admobRewardedVideo is NOT loaded! Show Chartboost!");
      MyChartboost.showRewardedVideo();
			MyAdmobScript.RequestAdmobRewardBasedVideo();
    }
  }

  /// <summary>
  /// Both the AdMob and the Chartboost completion callbacks end here.
  /// </summary>
  public static void handleCompletedRewardedVideo(int reward) {
    Debug.Log("velveren: Rewarded Video Complete Here!");
    // The reward argument is not used here. Every completed video adds 5 coins.
    gs = FindObjectOfType<GameScene>();
    gs.UpdateCoinCount(5);
  }

  //Hide Banner Instance
  internal static void HideBannerAd() {
    MyAdmobScript.HideBanner();
  }

  //Update GUI
  public static void UpdateGUI() {
  }

  /// <summary>
  /// Chartboost Wrapper
  /// </summary>

  void OnEnable() {
    // Each subscription here is paired with a removal in OnDisable, so a destroyed copy leaves no
    // handlers behind.
    ChartboostSDK.Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
    ChartboostSDK.Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
    ChartboostSDK.Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
    ChartboostSDK.Chartboost.didClickRewardedVideo += didClickRewardedVideo;
    ChartboostSDK.Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
    ChartboostSDK.Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
    ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
    ChartboostSDK.Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;

    ChartboostSDK.Chartboost.willDisplayVideo += willDisplayVideo;
  }

  void OnDisable() {
    ChartboostSDK.Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
    ChartboostSDK.Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
    ChartboostSDK.Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
    ChartboostSDK.Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
    ChartboostSDK.Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
    ChartboostSDK.Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
    ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    ChartboostSDK.Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;

    ChartboostSDK.Chartboost.willDisplayVideo -= willDisplayVideo;
  }

  /// <summary>
  /// Returning true lets every cached rewarded video display.
  /// </summary>
  bool shouldDisplayRewardedVideo(ChartboostSDK.CBLocation location) {
    return true;
  }

  void didDisplayRewardedVideo(ChartboostSDK.CBLocation location) {
  }

  void didCacheRewardedVideo(ChartboostSDK.CBLocation location) {
  }

  void didFailToLoadRewardedVideo(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error) {
    Debug.Log("velveren: AdsSettings.cs - fail to load rewarded video");
  }

  void didDismissRewardedVideo(ChartboostSDK.CBLocation location) {
    Debug.Log("velveren: AdsSettings.cs - dismis rewarded video");
  }

  void didCloseRewardedVideo(ChartboostSDK.CBLocation location) {
  }

  void didClickRewardedVideo(ChartboostSDK.CBLocation location) {
  }

  void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward) {
    //Much simpler to call update GUI then call each and everyone one at a time
    AdsSettings.UpdateGUI();
    Debug.Log("velveren: AdsSettings.cs - Chartboost Ads. Reward: " + reward);

    // velveren: merge with admob version
    handleCompletedRewardedVideo(reward);
  }

  void willDisplayVideo(ChartboostSDK.CBLocation location) {
  }

}
