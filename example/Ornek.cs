// The engine's part, as a Unity player would do it: builds the scenes "mainMenu" and "game" in code with blank
// placeholder art, runs frames, takes typed commands (click NAME, key Q, wait SECONDS) and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lean;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game's scene scripts from the console. Kur registers anaMenu and oyun as scene
/// builders, and each builder makes its objects with nesne, ekle and dugme, then wires them into
/// the scripts' fields and button listeners. Main loads the menu, runs one frame and passes every
/// input line to Komut until input ends. Each command becomes one or more Motor frames. After that,
/// ekran compares a snapshot of the objects with the one kept in onceki and prints only the
/// differences.
/// </summary>
public static class Ornek {

	/// <summary>
	/// Snapshot of the last look, keyed by object path plus an aspect such as " text"; it starts
	/// empty, so the first look prints every shown object and its non-empty values.
	/// </summary>
	static Dictionary<string, string> onceki = new Dictionary<string, string>();

	public static void Main() {
		Kur();
		// Outside a frame the scene is built at once and its Awake methods run; the next frame
		// runs Start, so the first printout already shows what Start set up.
		Application.LoadLevel("mainMenu");
		Motor.kare();
		ekran();
		string satir;
		while ((satir = Console.ReadLine()) != null) Komut(satir);
	}

	/// <summary>The player settings and the scenes.</summary>
	public static void Kur() {
		Application.version = "1.0";
		Motor.sahneler["mainMenu"] = anaMenu;
		Motor.sahneler["game"] = oyun;
	}

	public static void Komut(string satir) {
		// The line splits into at most two parts, so a name with spaces stays whole, as in "click
		// Main Camera".
		var k = satir.Trim().Split(' ', 2);
		if (k[0] == "click") {
			Motor.kare(() => {
				// Find sees only objects active in the hierarchy, so a button inside a hidden
				// panel reports as missing; with equal names the first one made wins.
				var b = GameObject.Find(k[1])?.GetComponent<Button>();
				if (b != null && b.interactable) b.onClick.Invoke();
				else Console.WriteLine("no button: " + k[1]);
			});
		} else if (k[0] == "key") {
			Motor.kare(null, Enum.Parse<KeyCode>(k[1], true));
		} else if (k[0] == "wait") {
			// Sixty frames per second of game time: "wait 0.5" runs 30 frames, and "wait 0.01"
			// rounds 0.6 up to 1 frame.
			for (int i = (int)Math.Round(float.Parse(k[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) Motor.kare();
		} else {
			Console.WriteLine("commands: click NAME, key Q, key P, wait SECONDS");
		}
		ekran();
	}

	/// <summary>Prints a line for each change since the last look: shown or hidden, text, colour, sprite, alpha.</summary>
	static void ekran() {
		var simdi = new Dictionary<string, string>();
		foreach (var n in Motor.nesneler) {
			var yol = n.name;
			// The path joins the names up to the root, as in "cinsiyetPanel/solkiz", so objects
			// with the same name under different parents keep separate keys.
			for (var t = n.transform.parent; t != null; t = t.parent) yol = t.gameObject.name + "/" + yol;
			simdi[yol] = n.activeInHierarchy ? "shown" : "hidden";
			// A hidden object records only its state, so its text and sprite keys drop out and
			// count as new, printed if not empty, when it shows again.
			if (!n.activeInHierarchy) continue;
			var yazi = n.GetComponent<Text>();
			if (yazi != null) {
				simdi[yol + " text"] = yazi.text;
				simdi[yol + " color"] = $"{yazi.color.r:0.##},{yazi.color.g:0.##},{yazi.color.b:0.##}";
			}
			var sr = n.GetComponent<SpriteRenderer>();
			if (sr != null) {
				simdi[yol + " sprite"] = sr.sprite?.name;
				simdi[yol + " alpha"] = sr.color.a.ToString("0.##", CultureInfo.InvariantCulture);
			}
			var resim = n.GetComponent<Image>();
			if (resim != null && resim.enabled) simdi[yol + " sprite"] = resim.sprite?.name;
		}
		foreach (var p in simdi) {
			// A known key prints when its value changed, a new key only when it is neither hidden
			// nor empty; keys that are gone, as after a scene load, print nothing.
			if (onceki.TryGetValue(p.Key, out var o) ? o != p.Value : p.Value != "hidden" && p.Value != "") Console.WriteLine(p.Key + " " + p.Value);
		}
		onceki = simdi;
	}

	static GameObject nesne(string ad, GameObject ust = null, bool aktif = true) {
		var n = new GameObject(ad);
		n.transform.SetParent(ust?.transform);
		// An object hidden here gets no Awake at load and no Start or Update while hidden, since
		// the engine visits only objects active in the hierarchy.
		n.SetActive(aktif);
		return n;
	}

	static T ekle<T>(string ad, GameObject ust = null, bool aktif = true) where T : Component, new() => nesne(ad, ust, aktif).AddComponent<T>();
	static Sprite resim(string ad) => Sprite.Create(new Texture2D(1, 1) { name = ad }, new Rect(0, 0, 1, 1), Vector2.zero);
	static AudioClip ses(string ad) => new AudioClip { name = ad };

	static GameObject dugme(string ad, Action tik, GameObject ust = null, bool aktif = true) {
		var b = ekle<Button>(ad, ust, aktif);
		b.onClick.AddListener(tik);
		return b.gameObject;
	}

	/// <summary>What both scenes hold: the camera, the ads, the language and generalControls.</summary>
	static generalControls ortak() {
		// These come first in each scene, and objects are visited in creation order, so their
		// Awake and Start run before those of the scene's own objects.
		ekle<Camera>("Main Camera");
		var reklam = ekle<ReklamScript>("reklamGO");
		// The ids must be set here: ReklamScript's Awake builds the ads from them, and it runs
		// only after the builder returns.
		reklam.bannerId = "banner-birimi";
		reklam.interstitialId = "interstitial-birimi";
		var dil = ekle<LeanLocalization>("LeanLocalization");
		dil.Languages.AddRange(new[] { "English", "Turkish" });
		dil.CurrentLanguage = "English";
		return ekle<generalControls>("generalControls");
	}

	static void anaMenu() {
		var gc = ortak();
		var mm = ekle<mainMenuScript>("mainMenu");
		mm.gameObject.AddComponent<AudioSource>().clip = ses("muzik");
		mm.sesAcikImg = resim("sesAcik");
		mm.sesKapaliImg = resim("sesKapali");
		mm.sesAyarBtn = dugme("sesBtn", mm.sesAyar);
		mm.sesAyarBtn.AddComponent<Image>();
		mm.bilgilendirmePanel = nesne("bilgilendirmePanel", aktif: false);
		dugme("yardimBtn", mm.yardimScript);
		mm.cinsiyetPanel = nesne("cinsiyetPanel", aktif: false);
		dugme("oynaBtn", mm.cinsiyetSecim);
		// Each lambda captures its own c, so solkiz passes "kiz" and solerkek passes "erkek".
		foreach (var c in new[] { "kiz", "erkek" }) {
			dugme("sol" + c, () => mm.solElSecim(c), mm.cinsiyetPanel);
			dugme("sag" + c, () => mm.sagElSecim(c), mm.cinsiyetPanel);
		}
		dugme("baslaBtn", () => gc.sahneAc("game"), mm.cinsiyetPanel);
		dugme("webBtn", () => gc.urlAc("https://games.example/"));
		var ist = ekle<istatistik>("istatistik");
		ist.oyunAdi = "tokat";
		ist.dataUrl = "http://localhost:8765/sistem/oyunSistemleri.php";
		ist.bannerPanelGO = nesne("bannerPanel");
		ist.bannerTextureGO = dugme("bannerResim", ist.bannerGoToLink, ist.bannerPanelGO);
		ist.bannerTextureGO.AddComponent<Image>().enabled = false;
		ist.bannerTextGO = ekle<Text>("bannerYazi", ist.bannerPanelGO).gameObject;
		ist.txt1 = ekle<Text>("txt1", ist.bannerPanelGO);
		ist.txt2 = ekle<Text>("txt2", ist.bannerPanelGO);
		dugme("bannerKapat", ist.closeBanner, ist.bannerPanelGO);
	}

	static void oyun() {
		var gc = ortak();
		var h = ekle<handsScript>("hands");
		h.gameObject.AddComponent<AudioSource>();
		h.slapSesi = ses("slap");
		h.kacirmaSesi = ses("kacirma");
		h.kelepceSesi = ses("kelepce");
		h.kizEl = resim("kizEl");
		h.erkekEl = resim("erkekEl");
		// The hands rest at x -14.3 and 14.3, and their 10-wide boxes touch only when the centres
		// are closer than 10. A left attack at 8 meets a resting right hand (6.3 apart) but misses
		// one defending at 26 (18 apart).
		h.solEl = el("solEl", -1, h);
		h.sagEl = el("sagEl", 1, h);
		h.solAnimKontrol = h.solEl.AddComponent<solScript>();
		h.sagAnimKontrol = h.sagEl.AddComponent<sagScript>();
		// An attack carries the hand onto the resting other one and back, a defence takes it away and back, a hit
		// brings it back to rest; each keys its flag false while it plays and true at its end.
		h.solAtak = klip(typeof(solScript), "solAnimBitti", 0, -14.3f, 0.2f, 8, 0.4f, -14.3f);
		h.solDefans = klip(typeof(solScript), "solAnimBitti", 0, -14.3f, 0.1f, -26, 0.35f, -26, 0.45f, -14.3f);
		h.solVurdu = klip(typeof(solScript), "solAnimBitti", 0, 8, 0.6f, -14.3f);
		h.sagAtak = klip(typeof(sagScript), "sagAnimBitti", 0, 14.3f, 0.2f, -8, 0.4f, 14.3f);
		// The right defence holds 26 from 0.1 s to 0.35 s, so it covers the 0.2 s at which a left
		// attack reaches 8.
		h.sagDefans = klip(typeof(sagScript), "sagAnimBitti", 0, 14.3f, 0.1f, 26, 0.35f, 26, 0.45f, 14.3f);
		h.sagVurdu = klip(typeof(sagScript), "sagAnimBitti", 0, -8, 0.6f, 14.3f);
		h.solBtn = dugme("solBtn", h.solTik);
		h.sagBtn = dugme("sagBtn", h.sagTik);
		h.solSkorTxt = ekle<Text>("solSkorTxt");
		h.sagSkorTxt = ekle<Text>("sagSkorTxt");
		h.solSS = nesne("solSS");
		h.sagSS = nesne("sagSS");
		h.arena = nesne("arena");
		h.solX = isaretler("solX");
		h.sagX = isaretler("sagX");
		var kazanan = ekle<SpriteRenderer>("winnerObj");
		kazanan.sprite = resim("winner");
		kazanan.color.a = 0;
		h.winnerObj = kazanan.gameObject;
		h.solPanel = nesne("solPanel");
		h.sagPanel = nesne("sagPanel");
		// Both panels hold a tekrarBtn and a menuBtn; a click reaches the one in the shown panel,
		// or the left one if both are shown.
		h.solFinish = bitis("solFinish", gc);
		h.sagFinish = bitis("sagFinish", gc);
		h.sesControl = ekle<sesScript>("sesControl");
		h.sesControl.gameObject.AddComponent<AudioSource>();
		for (int i = 1; i <= 3; i++) {
			h.sesControl.kizSesleri.Add(ses("kiz" + i));
			h.sesControl.erkekSesleri.Add(ses("erkek" + i));
		}
		h.solOk = nesne("solOk");
		h.sagOk = nesne("sagOk");
		nesne("ic", h.solOk);
		nesne("ic", h.sagOk);
	}

	/// <summary>A hand at rest at 14.3 on its side: child 0 the lock, child 1 the redness, a box that an attack reaches.</summary>
	static GameObject el(string ad, float yon, handsScript h) {
		var el = nesne(ad);
		el.AddComponent<SpriteRenderer>().sprite = resim("el");
		el.transform.localPosition = new Vector3(14.3f * yon, 0, 0);
		ekle<SpriteRenderer>("kelepce", el, false).sprite = resim("kelepce");
		var kizariklik = ekle<SpriteRenderer>("kizariklik", el);
		kizariklik.sprite = resim("kizariklik");
		kizariklik.color.a = 0;
		el.AddComponent<Animation>();
		el.AddComponent<AudioSource>();
		el.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
		el.AddComponent<oneHandScript>().mainScript = h;
		return el;
	}

	/// <summary>A clip of x keys given as time, x pairs, and the hand's flag: false at 0, true at the end.</summary>
	static AnimationClip klip(Type kontrol, string bayrak, params float[] anahtarlar) {
		// Numbers are read as pairs in order, and an odd last number is dropped; 0, 8, 0.6, -14.3
		// gives the keys (0, 8) and (0.6, -14.3).
		var x = Enumerable.Range(0, anahtarlar.Length / 2).Select(i => new Keyframe(anahtarlar[2 * i], anahtarlar[2 * i + 1])).ToArray();
		var k = new AnimationClip();
		k.SetCurve("", typeof(Transform), "localPosition.x", new AnimationCurve(x));
		// The flag turns at the last movement key's time, so for solDefans it turns at 0.45 s.
		k.SetCurve("", kontrol, bayrak, new AnimationCurve(new Keyframe(0, 0), new Keyframe(x.Last().time, 1)));
		return k;
	}

	static GameObject isaretler(string ad) {
		var x = nesne(ad);
		for (int i = 1; i <= 3; i++) nesne(i.ToString(), x, false);
		return x;
	}

	static GameObject bitis(string ad, generalControls gc) {
		var panel = nesne(ad, aktif: false);
		dugme("tekrarBtn", () => gc.sahneAc("game"), panel);
		dugme("menuBtn", () => gc.sahneAc("mainMenu"), panel);
		return panel;
	}
}
