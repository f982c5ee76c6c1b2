using System;
using System.Collections.Generic;
using System.IO;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The scripts keep static state, so all tests stand in this one class and run one at a time.
public class AdsTests : IDisposable {
  readonly List<GameObject> made = new List<GameObject>();
  readonly StringWriter output = new StringWriter();
  readonly TextWriter console = Console.Out;
  readonly GameScene gs;
  readonly AdsSettings first;

  // The game's first scene, with the copy of AdsSettings that the next scene brings
  public AdsTests() {
    // Output is redirected before any Add, so the banner's start-up print is already captured for
    // BannerShowsAtStartAndHidesAndShowsAgain.
    Console.SetOut(output);
    AdMobStandIn.HasAds = true;
    AdMobStandIn.RewardAmount = 1;
    Chartboost.hasAds = true;
    Chartboost.interstitialCached = Chartboost.rewardedVideoCached = false;
    gs = Add<GameScene>();
    first = Add<AdsSettings>();
    Add<MyChartboost>();
    Add<AdsSettings>();
  }

  T Add<T>() where T : Component, new() {
    GameObject go = new GameObject(typeof(T).Name);
    made.Add(go);
    return go.AddComponent<T>();
  }

  // What was printed since the last call
  string Printed() {
    string printed = output.ToString();
    // Clearing the builder keeps text printed by earlier steps from matching later assertions.
    output.GetStringBuilder().Clear();
    return printed;
  }

  public void Dispose() {
    // Destroy takes each object's components off the live list and calls their OnDisable. The
    // instance is cleared by hand so the next test's first AdsSettings is the one the checks
    // expect.
    made.ForEach(UnityEngine.Object.Destroy);
    AdsSettings.instance = null;
    Console.SetOut(console);
  }

  [Fact]
  public void StartUpRequestsAndCachesAdsAndKeepsOneInstance() {
    Assert.True(MyAdmobScript.interstitial.IsLoaded());
    Assert.True(MyAdmobScript.rewardBasedVideo.IsLoaded());
    Assert.True(Chartboost.interstitialCached);
    Assert.True(Chartboost.rewardedVideoCached);
    Assert.Same(first, AdsSettings.instance);
    // The copy that destroyed itself leaves no handler behind
    Delegate[] callbacks = {
      Chartboost.didFailToLoadRewardedVideo, Chartboost.didDismissRewardedVideo, Chartboost.didCloseRewardedVideo,
      Chartboost.didClickRewardedVideo, Chartboost.didCacheRewardedVideo, Chartboost.shouldDisplayRewardedVideo,
      Chartboost.didCompleteRewardedVideo, Chartboost.didDisplayRewardedVideo, Chartboost.willDisplayVideo };
    // Each callback must hold exactly one handler, whose target is the first instance; an extra
    // subscription fails Assert.Single.
    Assert.All(callbacks, d => Assert.Same(first, Assert.Single(d.GetInvocationList()).Target));
  }

  [Fact]
  public void InterstitialComesFromAdMobThenFromChartboost() {
    InterstitialAd shown = MyAdmobScript.interstitial;
    AdsSettings.showInterstitialCombination();
    Assert.Contains("AdMob interstitial shown: YOUR_ADMOB_INTERSTITIAL_ID_ANDROID", Printed());
    // Showing uses the interstitial up, so a new one must have replaced it and loaded.
    Assert.NotSame(shown, MyAdmobScript.interstitial);
    Assert.True(MyAdmobScript.interstitial.IsLoaded());

    AdMobStandIn.HasAds = false;
    AdsSettings.showInterstitialCombination();
    Assert.Contains("Chartboost interstitial shown", Printed());
  }

  [Fact]
  public void RewardedVideoPaysTheCurrentSceneFromEitherNetworkAndNothingWhenBothAreOut() {
    AdsSettings.showRewardedVideoCombination();
    Assert.Contains("AdMob rewarded video shown", Printed());
    Assert.Equal(5, gs.coinCount);

    // The scene is reloaded: its new GameScene takes the coins
    UnityEngine.Object.Destroy(gs.gameObject);
    // Destroying the old GameScene removed it from the live list, so the next reward is expected
    // to reach this one.
    GameScene next = Add<GameScene>();
    AdMobStandIn.HasAds = false;
    AdsSettings.showRewardedVideoCombination();
    Assert.Contains("Chartboost rewarded video shown", Printed());
    Assert.Equal(5, next.coinCount);

    Chartboost.hasAds = false;
    AdsSettings.showRewardedVideoCombination();
    Assert.Contains("fail to load rewarded video", Printed());
    Assert.Equal(5, next.coinCount);
  }

  [Fact]
  public void EveryAdMobVideoPaysFiveOnceWhateverItsReward() {
    // At 2.7 per reward, two videos are still expected to pay 5 each, 10 in all.
    AdMobStandIn.RewardAmount = 2.7;
    AdsSettings.showRewardedVideoCombination();
    AdsSettings.showRewardedVideoCombination();
    Assert.Equal(10, gs.coinCount);
  }

  [Fact]
  public void BannerShowsAtStartAndHidesAndShowsAgain() {
    Assert.Contains("AdMob banner shown: YOUR_ADMOB_BANNER_ID_ANDROID", Printed());
    AdsSettings.HideBannerAd();
    Assert.Contains("AdMob banner hidden", Printed());
    AdsSettings.showBanner();
    Assert.Contains("AdMob banner shown", Printed());
  }
}
