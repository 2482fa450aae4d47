/*
 * Contract for a full-screen interstitial on a platform. Its members imply this order: create with
 * an ad unit ID, load with an AdRequest, check IsLoaded, then show, and destroy when done. Results
 * of loading and of the user's interaction arrive only through the five events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Unlike the banner and native express contracts, this one has no hide method and exposes
    /// IsLoaded. IsLoaded is the only member that returns a load state directly, which lets a
    /// caller check readiness before calling ShowInterstitial.
    /// </summary>
    public interface IInterstitialClient
    {
        /// <summary>
        /// Event handler for when an interstitial ad is loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Event handler for when an interstitial ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Event handler for when a full screen presentation is shown.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Event handler for when a full screen presentation is dismissed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Event handler for when the user is about to return to the app after tapping on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an interstitial ad using the specified ad request.
        /// </summary>
        /// <param name="request">Loads an ad with params specified by the ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks to see if this interstitial is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial on the screen.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
