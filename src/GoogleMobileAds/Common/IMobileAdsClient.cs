/*
 * Contract for initializing the ads SDK on a platform, given the application ID string.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
          /// <summary>
          /// Initializes the Google mobile ads SDK.
          /// </summary>
          /// <param name="appId">The AdMob Application ID.</param>
          void Initialize(string appId);
    }
}
