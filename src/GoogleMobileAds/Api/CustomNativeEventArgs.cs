/*
 * Event data carrying a custom native template ad to handlers.
 */
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
