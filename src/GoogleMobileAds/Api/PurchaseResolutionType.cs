namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates the resolution of a purchase as determined by a custom purchase
    /// processor.  This value is passed back to the Mobile Ads SDK.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Purchase resolution was a failure.
        /// </summary>
        Failure,

        /// <summary>
        /// Purchase resolution was a success.
        /// </summary>
        Success,

        /// <summary>
        /// Purhcase resolution was a cancellation. 
        /// </summary>
        Cancelled,

        /// <summary>
        /// Purchase resolution determined this product to be invalid.
        /// </summary>
        InvalidProduct
    }
}
