namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Custom in-app purchase processor.  This callback is invoked for each
    /// valid in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process an in-app purchase.
        /// </summary>
        /// <param name="purchase">
        /// In-app purchase to be processed by application developer.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
