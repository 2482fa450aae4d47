/*
 * Platform-neutral contract that a banner implementation fulfils, so shared code can drive banners
 * without knowing the platform. The declared members form a life cycle: create the view at an
 * AdPosition anchor or at pixel coordinates, load it with an AdRequest, show or hide it, and
 * finally destroy it. Outcomes come back through the five EventHandler events rather than through
 * return values. Callers therefore subscribe before loading so they catch OnAdLoaded or
 * OnAdFailedToLoad.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Every method returns void, so only the events tell a caller whether a load succeeded.
    /// OnAdFailedToLoad handlers receive an AdFailedToLoadEventArgs instead of plain EventArgs.
    /// </summary>
    public interface IBannerClient
    {
        /// <summary>
        /// Event handler for when a banner ad is received.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Event handler for whe ad failed to load.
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
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a banner view with at a custom position.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="x">The x coordinate in pixels at which to place the ad.</param>
        /// <param name="y">The y coordinate in pixels at which to place the ad.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Loads the banner with the specified ad unit ID.
        /// </summary>
        /// <param name="request">Loads the banner with targeting specified by the ad request.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
