// Stand-in for the Google Mobile Ads plug-in: there is no ad network here, so one client prints what it would show.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest { }
}

namespace GoogleMobileAds {

	internal static class IstemciFabrikasi {
		internal static IGoogleMobileAdsBannerClient bannerIstemcisi() => new ReklamIstemcisi();
		internal static IGoogleMobileAdsInterstitialClient interstitialIstemcisi() => new ReklamIstemcisi();
	}

	internal class ReklamIstemcisi : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {

		bool yuklendi;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void CreateInterstitialAd(string adUnitId) { }
		/// <summary>
		/// Here a load is done at once, while the real plug-in loads the ad over the network and
		/// finishes later.
		/// </summary>
		public void LoadAd(AdRequest request) => yuklendi = true;
		public bool IsLoaded() => yuklendi;
		public void ShowBannerView() => Console.WriteLine("ad: banner shown");
		public void HideBannerView() => Console.WriteLine("ad: banner hidden");
		public void ShowInterstitial() => Console.WriteLine("ad: interstitial shown");
		public void DestroyBannerView() { }
		public void DestroyInterstitial() { }
		public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) { }
	}
}
