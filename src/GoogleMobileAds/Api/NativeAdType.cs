/*
 * Native ad kinds; only custom templates are listed.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
