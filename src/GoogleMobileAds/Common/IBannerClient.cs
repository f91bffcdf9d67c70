using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner client interface.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// This event is called when an ad is done loading.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// This event is called if the banner ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// This event is called when an ad opens an overlay that covers the
        /// screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// This event is called when an ad is closed and the overlay is
        /// removed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// This event is called when an ad leaves the application (e.g., to go
        /// to the browser).
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a banner view for the BannerClient.
        /// </summary>
        void CreateBannerView(
            string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an AdRequest into the AdView.
        /// </summary>
        /// <param name="request">
        /// The AdRequest to take care of.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
