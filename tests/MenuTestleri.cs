/*
 * Drives the menu and game scenes through clicks and checks sound, help, hand choice, language,
 * ads and the web link.
 */
using System.Globalization;
using Lean;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTestleri : Ortak {

	/// <summary>
	/// Find sees only active objects, so a closed panel reads as not visible.
	/// </summary>
	static bool gorunur(string ad) => GameObject.Find(ad) != null;

	[Fact]
	public void ses_ilkAcilistaAcik_dugmeKapatir_sahneAcilincaGeriYuklenir() {
		// On a fresh prefs file the sound starts on and "ses" is saved as 1.
		Assert.Contains("sound: muzik", ac("mainMenu"));
		Assert.Equal(1, PlayerPrefs.GetFloat("ses"));
		Assert.Equal("sesAcik", bul<Image>("sesBtn").sprite.name);
		calistir("click sesBtn");
		Assert.Equal("sesKapali", bul<Image>("sesBtn").sprite.name);
		Assert.Equal(0, PlayerPrefs.GetFloat("ses"));
		Assert.Equal(0, AudioListener.volume);
		// Volume is raised by hand so the next check proves the game scene reapplies the saved 0.
		AudioListener.volume = 1;
		ac("game");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void sesAnahtariYoksa_ses_oldugu_gibi_kalir() {
		// Each test gets its own prefs file, so no "ses" key exists here and the game scene leaves
		// 0.5 alone.
		AudioListener.volume = 0.5f;
		ac("game");
		Assert.Equal(0.5f, AudioListener.volume);
	}

	[Fact]
	public void yardim_paneliAcipKapar() {
		ac("mainMenu");
		calistir("click yardimBtn");
		Assert.True(gorunur("bilgilendirmePanel"));
		calistir("click yardimBtn");
		Assert.False(gorunur("bilgilendirmePanel"));
	}

	[Fact]
	public void elSecimi_reklamiGizler_secilenEllerOyundaGorunur() {
		ac("mainMenu");
		Assert.Contains("ad: banner hidden", calistir("click oynaBtn"));
		Assert.True(gorunur("cinsiyetPanel"));
		// Left girl and right boy are chosen, and these must become the hand sprites in the game
		// scene.
		calistir("click solkiz", "click sagerkek", "click baslaBtn", "wait 0.1");
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal("kizEl", bul<SpriteRenderer>("solEl").sprite.name);
		Assert.Equal("erkekEl", bul<SpriteRenderer>("sagEl").sprite.name);
	}

	[Fact]
	public void dil_ilkAcilistaSistemDili_saklananDilKazanir_listedeOlmayanDegistirmez() {
		var sistem = CultureInfo.CurrentUICulture;
		try {
			// On first launch the system culture picks Turkish and saves it under "dil".
			CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
			Assert.Contains("language: Turkish", ac("mainMenu"));
			Assert.Equal("Turkish", PlayerPrefs.GetString("dil"));
			// The saved Turkish then wins over an en-US system.
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			ac("mainMenu");
			Assert.Equal("Turkish", LeanLocalization.Instance.CurrentLanguage);
			// German is not one of the languages offered, and with an en-US system the asserts
			// expect English.
			PlayerPrefs.SetString("dil", "German");
			ac("mainMenu");
			Assert.Equal("English", LeanLocalization.Instance.CurrentLanguage);
		} finally {
			CultureInfo.CurrentUICulture = sistem;
		}
	}

	[Fact]
	public void banner_menudeGorunur_oyundaGizlenir() {
		Assert.Contains("ad: banner shown", ac("mainMenu"));
		Assert.Contains("ad: banner hidden", ac("game"));
	}

	[Fact]
	public void baglanti_adresiniAcar() {
		ac("mainMenu");
		Assert.Contains("url: https://games.example/", calistir("click webBtn"));
	}
}
