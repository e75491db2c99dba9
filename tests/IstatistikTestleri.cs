/*
 * istatistikTut adds one to the PlayerPrefs float stored under "ist" plus the capitalised key and
 * writes the prefs file. An unknown key only logs an error.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class IstatistikTestleri : Ortak {

	[Fact]
	public void istatistikTut_girisSayisiniArtiripDosyayaYazar() {
		var ist = new GameObject("istatistik").AddComponent<istatistik>();
		ist.istatistikTut("oyunaGirisSayisi");
		ist.istatistikTut("oyunaGirisSayisi");
		// "baska" is unknown: it is logged and not stored.
		ist.istatistikTut("baska");
		Assert.Equal(2, PlayerPrefs.GetFloat("istOyunaGirisSayisi"));
		// Only the known key reaches the file, as a tab-separated name and value.
		Assert.Equal("istOyunaGirisSayisi\t2", File.ReadAllText(PlayerPrefs.dosya).Trim());
		Assert.Contains("baska - istatistik kaydedilemedi", cikti.ToString());
	}
}
