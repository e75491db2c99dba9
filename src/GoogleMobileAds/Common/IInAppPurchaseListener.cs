using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface defining a function per callback in the InAppPurchaseListener class.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Each Fire method takes the same argument as its IInAppPurchaseHandler counterpart.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
