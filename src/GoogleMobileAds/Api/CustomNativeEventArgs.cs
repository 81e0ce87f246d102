using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the event arguments sent with the CustomNativeTemplateAd event.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the nativeAd for CustomNativeTemplateAd.
        /// </summary>
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
