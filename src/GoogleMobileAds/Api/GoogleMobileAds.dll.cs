namespace GoogleMobileAds.Api {
    using System;

    /// <summary>
    /// Ad failed to load event arguments.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs {
        /// <summary>
        /// Gets or sets the ad failed to load message.
        /// </summary>
        public string Message { get; set; }
    }
}
