/*
 * Platform client contract for an ad loader. LoadAd takes a request, and results arrive through
 * the failure event or the custom-native-loaded event.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        
        /// <summary>
        /// Loads the ad loader with the specified ad unit ID.
        /// </summary>
        /// <param name="request">Loads an ad with targeting specified from the ad request.
        /// </param>
        void LoadAd(AdRequest request);
    }
}
