// Stand-in for the Chartboost plug-in, an ad service that can't be had here. No server: a cache
// fills while hasAds says the network has ads, and showing an ad prints it.
using System;

namespace ChartboostSDK {
  public class CBLocation {
    public static readonly CBLocation Default = new CBLocation("Default");

    readonly string name;

    CBLocation(string name) {
      this.name = name;
    }

    public override string ToString() {
      return name;
    }
  }

  public enum CBImpressionError { NoAdFound }

  public static class Chartboost {
    // Whether the network has ads to cache and to show
    public static bool hasAds = true;

    // The SDK's callbacks, as fields so that += and -= serve them as they do its events
    public static Func<CBLocation, bool> shouldDisplayRewardedVideo;
    public static Action<CBLocation> willDisplayVideo, didDisplayRewardedVideo, didCacheRewardedVideo,
      didCloseRewardedVideo, didDismissRewardedVideo, didClickRewardedVideo;
    public static Action<CBLocation, int> didCompleteRewardedVideo;
    public static Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;

    internal static bool interstitialCached, rewardedVideoCached;

    public static void cacheInterstitial(CBLocation location) {
      interstitialCached = hasAds;
    }

    public static void showInterstitial(CBLocation location) {
      if (interstitialCached && hasAds) {
        interstitialCached = false;
        Console.WriteLine("Chartboost interstitial shown: " + location);
      }
    }

    public static void cacheRewardedVideo(CBLocation location) {
      rewardedVideoCached = hasAds;
      if (hasAds) {
        didCacheRewardedVideo?.Invoke(location);
      } else {
        didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
      }
    }

    // A shown video is watched to its end and pays what its location is set to pay
    public static void showRewardedVideo(CBLocation location) {
      if (!rewardedVideoCached || !hasAds) {
        didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
        return;
      }
      if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location)) {
        return;
      }
      rewardedVideoCached = false;
      willDisplayVideo?.Invoke(location);
      didDisplayRewardedVideo?.Invoke(location);
      Console.WriteLine("Chartboost rewarded video shown: " + location);
      didCompleteRewardedVideo?.Invoke(location, 10);
      didCloseRewardedVideo?.Invoke(location);
      didDismissRewardedVideo?.Invoke(location);
    }
  }
}
