using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Implemented per platform to drive a native interstitial ad.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial with a given ad unit Id.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Returns true if an ad has been loaded for the interstitial.
        bool IsLoaded();

        // Shows the interstitial.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();

        // Sets the listener for the request's in-app purchase.
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
