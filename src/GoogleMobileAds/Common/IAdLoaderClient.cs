using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Native ad loader interface.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Invoked if the native ad loader fails to load a native ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Invoked if the custom native template ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Creates an AdLoader and loads a native ad with the specified ad
        /// request.
        /// </summary>
        /// <param name="request">
        /// Represents an ad request.
        /// </param>
        void LoadAd(AdRequest request);
    }
}
