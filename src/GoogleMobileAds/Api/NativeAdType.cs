namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the type of a native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Represents a CustomTemplateAd ad type.
        /// </summary>
        CustomTemplate
    }
}
