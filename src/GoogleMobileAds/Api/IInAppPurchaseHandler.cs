namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines an interface for handling InAppPurchases.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// An event to be fired when an InAppPurchase attempt has completed. It should contain the
        /// result of the InAppPurchase attempt. 
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Return true if the Purchase that should should cause an Ad to open.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Returns the publicKey that is required to verify InAppPurchases.
        /// </summary>
        string AndroidPublicKey
        {
            // Read-only: implementers supply the key, and nothing in this interface sets it.
            get;
        }
    }
}
