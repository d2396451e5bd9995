namespace GoogleMobileAds.Api
{
    /// <summary> Native ad formats. </summary>
    public enum NativeAdType
    {
        /// <summary> Custom native ad format. </summary>
        CustomTemplate
    }
}
