using UnityEngine;

namespace GoogleMobileAds.Common
{
    // Interface for observing callbacks for an ad.
    interface IAdListener
    {
        // Called when an ad is successfully received.
        void FireAdLoaded();

        // Called when an ad fails to load with the error message provided.
        void FireAdFailedToLoad(string message);

        // Called when an ad opens an overlay that covers the screen.
        void FireAdOpened();

        // Called when an ad removes an overlay that covers the screen.
        void FireAdClosing();

        /// <summary>
        /// Called when an ad overlay has been closed.
        /// </summary>
        void FireAdClosed();

        // Called when an ad opens an app in the background. (Such as the Play Store.)
        void FireAdLeftApplication();
    }
}
