using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// NativeExpressAd client interface.
    /// </summary>
    internal interface INativeExpressAdClient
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
        /// Creates a NativeExpressAdView for the NativeExpressAdClient.
        /// </summary>
        /// <param name="adSize">
        /// <see cref="AdSize"/> for the NativeExpressAdView.
        /// </param>
        /// <param name="adUnitId">The ad unit ID.</param>
        /// <param name="position">
        /// <see cref="AdPosition"/> for the AdView.
        /// </param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                AdPosition position);

        /// <summary>
        /// Loads an <see cref="AdRequest"/> into the NativeExpressAdView.
        /// </summary>
        /// <param name="request">
        /// The <see cref="AdRequest"/> to load.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the NativeExpressAdView on the screen.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the NativeExpressAdView from the screen.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroys the NativeExpressAdView.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
