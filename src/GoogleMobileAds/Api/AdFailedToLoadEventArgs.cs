/*
 * Event data carrying the message given when an ad fails to load.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the failed to load message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
    }
}
