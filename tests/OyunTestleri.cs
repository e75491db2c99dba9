/*
 * Each test saves a girl left hand and a boy right hand, loads the game scene and keeps its
 * handsScript. Keys P and Q and button clicks play turns, and the asserts check scores, whose turn
 * it is, sounds, the redness on hands, the handcuffs and the end of the game.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class OyunTestleri : Ortak {

	handsScript h;

	public OyunTestleri() {
		PlayerPrefs.SetString("solSecim", "kiz");
		PlayerPrefs.SetString("sagSecim", "erkek");
		ac("game");
		h = bul<handsScript>("hands");
	}

	static bool gorunur(GameObject n) => n.activeInHierarchy;
	/// <summary>
	/// The hand's second child is the red overlay, and its alpha measures the redness.
	/// </summary>
	static float kizariklik(GameObject el) => el.transform.GetChild(1).GetComponent<SpriteRenderer>().color.a;

	[Fact]
	public void tur_sagElleBaslar_ellerSecilenGorunumde() {
		Assert.True(gorunur(h.sagOk) && gorunur(h.sagSS));
		Assert.False(gorunur(h.solOk) || gorunur(h.solSS));
		Assert.Equal("kizEl", h.solEl.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("erkekEl", h.sagEl.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void vurus_sayiKazandirir_tepkiSesiVeKizariklik() {
		// P makes the right hand strike, and 1.5 s later a hit has landed: score 1, a slap and one
		// girl reaction sound.
		var cikti = calistir("key P", "wait 1.5");
		Assert.Equal(1, h.sagSkor);
		Assert.Equal("1", h.sagSkorTxt.text);
		Assert.Contains("sound: slap", cikti);
		Assert.Matches("sound: kiz[123]", cikti);
		Assert.Equal(0.1f, kizariklik(h.solEl), 3);
		Assert.Equal(0, kizariklik(h.sagEl));
		// atakSira 2 keeps the turn on the right, and 1 hands it to the left.
		Assert.Equal(2, h.atakSira);
	}

	[Fact]
	public void kacis_iskalatir_sira_solaGecer() {
		// Q right after P pulls the left hand away, so nothing scores and the arena turns 180
		// degrees toward the left.
		var cikti = calistir("key P", "key Q", "wait 1");
		Assert.DoesNotContain("slap", cikti);
		Assert.Contains("sound: kacirma", cikti);
		Assert.Equal(0, h.sagSkor + h.solSkor);
		Assert.Equal(1, h.atakSira);
		Assert.True(gorunur(h.solOk) && gorunur(h.solSS));
		Assert.Equal(180, h.arena.transform.eulerAngles.z);
	}

	[Fact]
	public void ucKacis_eliKelepceler_kelepceliEl_kacamaz() {
		var cikti = calistir("key Q", "wait 0.5", "key Q", "wait 0.5", "key Q", "wait 1.5");
		// Three dodges show all three marks under solX and the cuff, child 0 of the left hand.
		Assert.All(Enumerable.Range(0, 3), i => Assert.True(gorunur(h.solX.transform.GetChild(i).gameObject)));
		Assert.True(gorunur(h.solEl.transform.GetChild(0).gameObject));
		Assert.Contains("sound: kelepce", cikti);
		// A fourth Q is ignored, so the count stays 3 and the next P lands.
		calistir("key Q", "wait 0.5");
		Assert.Equal(3, h.kacirmaSayisi);
		calistir("key P", "wait 1");
		Assert.Equal(1, h.sagSkor);
	}

	[Fact]
	public void onVurusa_ulasan_kazanir_oyunBiter_tekrarOynanir() {
		var cikti = "";
		// Ten rounds of P and a 1 s wait, then 4 s for the end screen, which must show the
		// interstitial exactly once.
		for (int i = 0; i < 10; i++) cikti += calistir("key P", "wait 1");
		cikti += calistir("wait 4");
		Assert.Single(Regex.Matches(cikti, "ad: interstitial shown"));
		Assert.Same(h.solEl.transform, h.winnerObj.transform.parent);
		Assert.True(gorunur(h.solFinish));
		Assert.False(gorunur(h.sagFinish) || gorunur(h.solPanel));
		// A time scale of 0 pauses the finished game until the replay button sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		calistir("click tekrarBtn", "wait 0.1");
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// Looked up again because h belongs to the scene that was unloaded.
		Assert.Equal(0, bul<handsScript>("hands").sagSkor);
	}

	[Fact]
	public void tepkiSesleri_hepsiCalmadanTekrarlanmaz() {
		// Called with no commands, it only clears the captured output.
		calistir();
		// Three calls must play kiz1, kiz2 and kiz3 once each, in any order.
		for (int i = 0; i < 3; i++) h.sesControl.vurmaSesi("kiz");
		var sesler = Regex.Matches(cikti.ToString(), "sound: (kiz\\d)").Select(m => m.Groups[1].Value);
		Assert.Equal(new[] { "kiz1", "kiz2", "kiz3" }, sesler.OrderBy(s => s));
	}

	[Fact]
	public void hazirDegilken_tiklamak_birSeyYapmaz() {
		// With hazir false, a click on the right button must play nothing.
		h.hazir = false;
		Assert.DoesNotContain("sound:", calistir("click sagBtn", "wait 1"));
	}
}
