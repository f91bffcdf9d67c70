namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Provides an in-app purchase be processed by a custom purchase processor.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID for this in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of this purchase.
        /// </summary>
        /// <param name="resolution">
        /// <see cref="PurchaseResolutionType"/> resolution of the purchase as
        /// determined by the custom processor.
        /// </param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
