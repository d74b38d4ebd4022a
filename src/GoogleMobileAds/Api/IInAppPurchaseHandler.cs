namespace GoogleMobileAds.Api
{
    // In-App Purchase interface for publishers to handle purchase request from ads.
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when a purchase started from an ad has finished.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        // Verify the purchase is valid and the user can make the purchase.
        bool IsValidPurchase(string sku);

        // Android Public key for in-app purchase verification.
        string AndroidPublicKey { get; }
    }
}
