// Stand-in for the AdMob plug-in (Google Mobile Ads), an ad service that can't be had here. No
// server: a load fills while HasAds says the network has ads, and showing an ad prints it.
using System;

namespace GoogleMobileAds.Api {
  public static class AdMobStandIn {
    // Whether the network has ads to fill a load and to show
    public static bool HasAds = true;
    // What a rewarded video pays
    public static double RewardAmount = 1;
  }

  public enum Gender { Male }

  public enum AdPosition { Bottom }

  public class AdSize {
    public static readonly AdSize Banner = new AdSize();
  }

  public class AdRequest {
    public const string TestDeviceSimulator = "SIMULATOR";

    // Nothing in a request changes what this stand-in fills
    public class Builder {
      public Builder AddTestDevice(string deviceId) { return this; }
      public Builder AddKeyword(string keyword) { return this; }
      public Builder SetGender(Gender gender) { return this; }
      public Builder TagForChildDirectedTreatment(bool tag) { return this; }
      public Builder AddExtra(string key, string value) { return this; }
      public AdRequest Build() { return new AdRequest(); }
    }
  }

  public class Reward {
    public string Type { get; set; }
    public double Amount { get; set; }
  }

  // What the banner, the interstitial and the rewarded video share
  public abstract class LoadableAd {
    readonly string kind;
    protected string adUnitId;
    bool loaded;

    protected LoadableAd(string kind, string adUnitId) {
      this.kind = kind;
      this.adUnitId = adUnitId;
    }

    public bool IsLoaded() {
      return loaded && AdMobStandIn.HasAds;
    }

    protected void Load() {
      loaded = AdMobStandIn.HasAds;
    }

    // Prints what happened to a loaded ad; false when none is loaded
    protected bool Print(string what, bool usedUp) {
      if (!IsLoaded()) {
        return false;
      }
      Console.WriteLine("AdMob " + kind + " " + what + ": " + adUnitId);
      loaded = !usedUp;
      return true;
    }
  }

  public class BannerView : LoadableAd {
    public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner", adUnitId) {
    }

    // A banner shows as soon as it has loaded
    public void LoadAd(AdRequest request) {
      Load();
      Show();
    }

    public void Show() { Print("shown", false); }
    public void Hide() { Print("hidden", false); }
    public void Destroy() { Print("destroyed", true); }
  }

  public class InterstitialAd : LoadableAd {
    public InterstitialAd(string adUnitId) : base("interstitial", adUnitId) {
    }

    public void LoadAd(AdRequest request) { Load(); }
    public void Show() { Print("shown", true); }
  }

  public class RewardBasedVideoAd : LoadableAd {
    public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

    public event EventHandler<Reward> OnAdRewarded;

    RewardBasedVideoAd() : base("rewarded video", null) {
    }

    public void LoadAd(AdRequest request, string adUnitId) {
      this.adUnitId = adUnitId;
      Load();
    }

    // A shown video is watched to its end and rewarded
    public void Show() {
      if (Print("shown", true)) {
        OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = AdMobStandIn.RewardAmount });
      }
    }
  }
}
