/*
 * Checks the banner that the main menu shows, fed by a local HTTP server on port 8765 that serves
 * a data folder. Each test starts the server with sunucuAc, and Dispose closes it. oncekiAcilis
 * puts the launch counter one short of a banner launch. The tests then load mainMenu and check the
 * panel, its texts, the log lines and the links.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

public class BannerTestleri : Ortak, IDisposable {

	static string veri = Path.Combine(AppContext.BaseDirectory, "veri");
	/// <summary>
	/// Stays null in tests that never call sunucuAc, so Dispose uses ?. to skip it.
	/// </summary>
	HttpListener sunucu;

	void sunucuAc(string klasor) => sunucu = Sunucu.Baslat(8765, klasor);
	public void Dispose() => sunucu?.Close();

	/// <summary>
	/// Looked up on every read, so after each scene load it returns that scene's istatistik.
	/// </summary>
	static istatistik ist => bul<istatistik>("istatistik");
	/// <summary>
	/// GameObject.Find returns only active objects, so a hidden panel also reads as false.
	/// </summary>
	static bool panelGorunur => GameObject.Find("bannerPanel") != null;

	/// <summary>The launch before the Nth of the data file (N = 3), so the next start shows the banner.</summary>
	static void oncekiAcilis() => PlayerPrefs.SetFloat("istOyunaGirisSayisi", 2);

	[Fact]
	public void herUcuncuAcilista_banner_gorunur_yazilarinRengiDegisir() {
		sunucuAc(veri);
		ac("mainMenu");
		ac("mainMenu");
		Assert.False(panelGorunur);
		// The third load makes the counter 3, which is the launch that shows the banner.
		ac("mainMenu");
		Assert.Equal(3, ist.oyunaGirisSayisi);
		Assert.True(panelGorunur);
		Assert.Equal("Try our new game!", bul<UnityEngine.UI.Text>("bannerYazi").text);
		Assert.Equal(320, bul<UnityEngine.UI.Image>("bannerResim").sprite.texture.width);
		// After 0.5 s, txt2 must take txt1's old colour while txt1 moves to a new one.
		var renk = ist.txt1.color;
		calistir("wait 0.5");
		Assert.Equal(renk, ist.txt2.color);
		Assert.NotEqual(renk, ist.txt1.color);
	}

	[Fact]
	public void turkceSistem_turkceAlanlariAlir() {
		var sistem = CultureInfo.CurrentUICulture;
		try {
			// The culture is set before the menu loads and is restored in finally so later tests
			// see the system culture.
			CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
			sunucuAc(veri);
			oncekiAcilis();
			ac("mainMenu");
			Assert.Equal("Yeni oyunumuzu dene!", bul<UnityEngine.UI.Text>("bannerYazi").text);
		} finally {
			CultureInfo.CurrentUICulture = sistem;
		}
	}

	[Fact]
	public void yeniSurumVarsa_guncellemeBildirir_bannerGostermez() {
		sunucuAc(veri);
		// The asserts expect 0.9 to count as older than the server's version, so an update is
		// logged and no banner shows.
		Application.version = "0.9";
		oncekiAcilis();
		Assert.Contains("log: Güncelleme Göster", ac("mainMenu"));
		Assert.False(panelGorunur);
	}

	[Fact]
	public void ucParcaliSurum_virgulluKultur_bannerGosterir() {
		sunucuAc(veri);
		Application.version = "1.0.3";
		oncekiAcilis();
		ac("mainMenu");
		Assert.True(panelGorunur);
		var kultur = CultureInfo.CurrentCulture;
		try {
			// de-DE uses a comma as decimal separator, and "1.0" must still compare so that the
			// banner shows.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Application.version = "1.0";
			oncekiAcilis();
			ac("mainMenu");
			Assert.True(panelGorunur);
		} finally {
			CultureInfo.CurrentCulture = kultur;
		}
	}

	[Fact]
	public void resimBaglantiyiAcipKapatir_kapatDugmesiKapatir() {
		sunucuAc(veri);
		oncekiAcilis();
		ac("mainMenu");
		calistir("click bannerKapat");
		Assert.False(panelGorunur);
		// Counter 5 makes the next load the sixth, a multiple of three, so the banner returns.
		PlayerPrefs.SetFloat("istOyunaGirisSayisi", 5);
		ac("mainMenu");
		Assert.Contains("url: https://games.example/en", calistir("click bannerResim"));
		Assert.False(panelGorunur);
	}

	[Fact]
	public void sunucuYok_bilinmeyenOyun_resimYok_bannerGostermez() {
		// No server runs here, so the fetch fails.
		oncekiAcilis();
		Assert.Contains("log: Siteden verileri alamadık", ac("mainMenu"));
		// The folder holds only tokat.txt, so the data loads but the image request gets a 404.
		var klasor = Directory.CreateTempSubdirectory().FullName;
		File.Copy(Path.Combine(veri, "tokat.txt"), Path.Combine(klasor, "tokat.txt"));
		sunucuAc(klasor);
		oncekiAcilis();
		Assert.Contains("log: Banner resmi çekilemedi. Hata: 404", ac("mainMenu"));
		oncekiAcilis();
		// No frame runs before the game name is changed, so no entry matches and nothing about the
		// banner is printed.
		Application.LoadLevel("mainMenu");
		ist.oyunAdi = "bilinmeyen";
		Assert.DoesNotContain("Banner", calistir("wait 0.1"));
		Assert.False(panelGorunur);
	}
}
