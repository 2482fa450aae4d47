/*
 * Contract for a native express ad view, shaped like the banner contract. The caller creates the
 * view at an AdPosition anchor or at x and y pixel coordinates, loads it with an AdRequest, shows
 * or hides it, and destroys it. Load results and user interaction come back only through the five
 * EventHandler events, so handlers belong in place before LoadAd is called.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The members mirror IBannerClient one for one, with method names carrying NativeExpressAdView
    /// instead of BannerView, so an implementation follows the same create, load, show, hide and
    /// destroy sequence. The two CreateNativeExpressAdView overloads differ only in whether
    /// placement is an anchor value or explicit pixel coordinates.
    /// </summary>
    public interface INativeExpressAdClient
    {
        /// <summary>
        /// Event handler for when an native ad is loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Event handler for when an native express ad fails to load.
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
        /// Method to create a native express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit id.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad position.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a native express ad view with at a custom position.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="x">The x coordinate in pixels at which to place the ad.</param>
        /// <param name="y">The y coordinate in pixels at which to place the ad.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Loads the native express ad with the specified ad unit ID.
        /// </summary>
        /// <param name="request">Loads the ad with targeting specified by the ad request.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Show the native express ad view.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hide the native express ad view.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
