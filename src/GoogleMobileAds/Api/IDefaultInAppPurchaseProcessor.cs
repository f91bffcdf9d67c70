namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Provides the default in-app purchase processing.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Process a higher level in-app purchase object.
        /// </summary>
        /// <param name="result">
        /// Result of the in-app purchase which is high level.
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determine whether this is a valid purchase.  If this method returns
        /// <see langword="true"/>, the Mobile Ads SDK will proceed with processing
        /// this purchase
        /// </summary>
        /// <param name="sku">SKU for this purchase.</param>
        /// <returns><see langword="true"/> if this is a valid purchase.</returns>
        bool IsValidPurchase(string sku);


        /// <summary>
        /// Gets the public key for Android application's In-App Billing.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
