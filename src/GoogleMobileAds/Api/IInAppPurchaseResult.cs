namespace GoogleMobileAds.Api
{
    // Result of in-app purchase request.
    public interface IInAppPurchaseResult
    {
        // Product id of this purchase transaction.
        string ProductId { get; }

        // Finish the purchase transaction.
        void FinishPurchase();
    }
}
