/*
 * Native ad type values, where CustomTemplate is zero and so the default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
