using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the event arguments sent with the AdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the message for the error that occurred while loading the ad.
        /// </summary>
        public string Message { get; set; }
    }
}
