using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for the BannerClient class.
    interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner with the given ad unit Id, and size. It also places the banner at
        // the designated x and y position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner view.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
