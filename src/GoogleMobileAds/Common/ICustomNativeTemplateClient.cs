/*
 * Contract for reading one loaded custom native template ad. Callers list the asset names, fetch
 * text or raw image bytes by key, and report impressions and clicks back through it.
 */
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Image assets come back as byte arrays, so turning one into a texture is left to the caller.
    /// GetAvailableAssetNames supplies the keys for these lookups.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Retrieves the template ID for this ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets an image byte[] for a given key.
        /// </summary>
        /// <param name="key">Key name.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns a C# List<String> of the assets available from this ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Retrieves the text value for the corresponding key.
        /// </summary>
        /// <param name="key">Key name.</param>
        string GetText(string key);

        /// <summary>
        /// Performs the click action for a particular asset.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression for this ad.
        /// </summary>
        void RecordImpression();
    }
}
