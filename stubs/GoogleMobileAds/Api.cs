// Stand-in for the Google Mobile Ads plug-in's API (GoogleMobileAds.Api), which can't run here: no
// ad is served. A load makes an ad ready, and a banner is held from its load to its Destroy; Show
// plays a ready interstitial or video, and a video rewards, then closes. Each banner turning
// visible or hidden and each ad shown prints one line, so that a player of the console sees the
// ads.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class BannerView
    {
        /// <summary>How many banners the native side holds: loaded and not destroyed.</summary>
        public static int Loaded { get; private set; }

        static BannerView() => Host.Resetting += () => Loaded = 0;

        readonly AdPosition position;
        bool visible, loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

        public void LoadAd(AdRequest request)
        {
            if (!loaded) Loaded++;
            loaded = true;
        }

        public void Destroy()
        {
            Hide();
            if (loaded) Loaded--;
            loaded = false;
        }

        public void Show()
        {
            if (!visible) Console.WriteLine($"[ads] {position} banner visible");
            visible = true;
        }

        public void Hide()
        {
            if (visible) Console.WriteLine($"[ads] {position} banner hidden");
            visible = false;
        }
    }

    public class InterstitialAd
    {
        bool ready;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => ready = true;

        public bool IsLoaded() => ready;

        public void Show()
        {
            if (!ready) return;
            ready = false;
            Console.WriteLine("[ads] interstitial shown");
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool ready;
        string adUnitId;

        static RewardBasedVideoAd() => Host.Resetting += () => instance = null;

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            ready = true;
        }

        public bool IsLoaded() => ready;

        /// <summary>Plays the ready video to its end: the viewer is rewarded, then the ad closes.</summary>
        public void Show()
        {
            if (!ready) return;
            ready = false;
            Console.WriteLine($"[ads] rewarded video shown ({adUnitId})");
            OnAdRewarded?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
