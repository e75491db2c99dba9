using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines a InAppPurchaseResult for an InAppPurchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Used to release resources associated with this purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// The product ID (SKU) of the InAppPurchase.
        /// </summary>
        string ProductId
        {
            // Read-only: implementers supply the product ID through a getter.
            get;
        }
    }
}
