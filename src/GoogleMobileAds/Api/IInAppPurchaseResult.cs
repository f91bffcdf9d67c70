namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The ID for this in-app product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Completes the purchase by finalizing the transaction.
        /// </summary>
        void FinishPurchase();
    }
}
