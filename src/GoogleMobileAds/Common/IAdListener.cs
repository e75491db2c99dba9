namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface defining a function per callback in the AdListener class.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// One method per ad callback, so an implementer must provide all six.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
