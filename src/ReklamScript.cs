using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Holds the banner and the interstitial ad. They are made in Awake, so they are ready before any Start uses them.
/// </summary>
public class ReklamScript : MonoBehaviour {

	public string bannerId, interstitialId;

	IGoogleMobileAdsBannerClient banner;
	IGoogleMobileAdsInterstitialClient interstitial;

	void Awake () {
		banner = IstemciFabrikasi.bannerIstemcisi ();
		banner.CreateBannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd (new AdRequest ());

		interstitial = IstemciFabrikasi.interstitialIstemcisi ();
		interstitial.CreateInterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest ());
	}

	public void bannerGosterF () {
		banner.ShowBannerView ();
	}

	public void bannerGizleF () {
		banner.HideBannerView ();
	}

	public void interstitialGosterF () {
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
		}
	}
}
