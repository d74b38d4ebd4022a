using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for observing callbacks for an in-app purchase.
    interface IInAppPurchaseListener
    {
        /// <summary>
        /// Hands a finished purchase to the publisher's handler.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Returns whether the publisher allows a purchase of this sku.
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}
