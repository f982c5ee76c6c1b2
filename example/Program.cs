// The engine's part: build the first scene, then press the game's ad buttons.
using System;
using UnityEngine;

GameScene gs = new GameObject("GameScene").AddComponent<GameScene>();
new GameObject("AdsSettings").AddComponent<AdsSettings>();
new GameObject("Chartboost").AddComponent<MyChartboost>();
// The next scene brings its own copy, which destroys itself
new GameObject("AdsSettings").AddComponent<AdsSettings>();

Console.WriteLine("== Banner hidden and shown again");
AdsSettings.HideBannerAd();
AdsSettings.showBanner();

ShowAds("Both networks hold ads");
GoogleMobileAds.Api.AdMobStandIn.HasAds = false;
ShowAds("AdMob out of ads");
ChartboostSDK.Chartboost.hasAds = false;
ShowAds("Both out of ads");

void ShowAds(string title) {
  Console.WriteLine("== " + title);
  AdsSettings.showInterstitialCombination();
  AdsSettings.showRewardedVideoCombination();
  Console.WriteLine("Coins: " + gs.coinCount);
}
