// Stand-in for the Unity engine (UnityEngine.dll): objects, behaviours, coroutines, scenes and the frame loop.
// Unity cannot run here: the host (example/) registers scene builders in Motor.sahneler and calls Motor.kare() once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Motor {

		public static Dictionary<string, Action> sahneler = new Dictionary<string, Action>();
		public static List<GameObject> nesneler = new List<GameObject>();
		internal static List<Korutin> korutinler = new List<Korutin>();
		internal static HashSet<KeyCode> tuslar = new HashSet<KeyCode>();
		internal static int kareNo;
		static HashSet<(Collider2D, Collider2D)> temaslar = new HashSet<(Collider2D, Collider2D)>();
		static string bekleyenSahne;
		static bool karede;

		static List<T> aktifler<T>() => nesneler.Where(n => n.activeInHierarchy).SelectMany(n => n.GetComponents<T>()).ToList();

		internal static void sahneYukle(string ad) {
			if (karede) {
				bekleyenSahne = ad;
				return;
			}
			nesneler.Clear();
			korutinler.Clear();
			temaslar.Clear();
			Application.loadedLevelName = ad;
			sahneler[ad]();
			foreach (var b in aktifler<MonoBehaviour>()) b.cagir("Awake");
		}

		/// <summary>
		/// One frame of 1/60 s: the clock, the keys, Start, the input, Update, coroutines, animations,
		/// triggers, then a scene load asked for during the frame.
		/// </summary>
		public static void kare(Action girdi = null, params KeyCode[] basilan) {
			karede = true;
			kareNo++;
			// Time here moves a fixed 1/60 s per frame times timeScale, while Unity's follows the
			// real time between frames.
			Time.zaman += Time.timeScale / 60f;
			tuslar = new HashSet<KeyCode>(basilan);
			foreach (var b in aktifler<MonoBehaviour>().Where(b => b.enabled && !b.basladi)) {
				b.basladi = true;
				b.cagir("Start");
			}
			girdi?.Invoke();
			foreach (var b in aktifler<MonoBehaviour>().Where(b => b.enabled && b.basladi)) b.cagir("Update");
			foreach (var k in korutinler.ToList()) {
				if (korutinler.Contains(k) && k.kare < kareNo && Time.zaman >= k.bitis) k.ilerlet();
			}
			foreach (var a in aktifler<Animation>()) a.ornekle();
			var kutular = aktifler<BoxCollider2D>();
			var yeni = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < kutular.Count; i++) {
				for (int j = i + 1; j < kutular.Count; j++) {
					if (!kutular[i].ortusur(kutular[j])) continue;
					yeni.Add((kutular[i], kutular[j]));
					if (temaslar.Contains((kutular[i], kutular[j]))) continue;
					foreach (var b in kutular[i].GetComponents<MonoBehaviour>()) b.cagir("OnTriggerEnter2D", kutular[j]);
					foreach (var b in kutular[j].GetComponents<MonoBehaviour>()) b.cagir("OnTriggerEnter2D", kutular[i]);
				}
			}
			temaslar = yeni;
			karede = false;
			if (bekleyenSahne != null) {
				var ad = bekleyenSahne;
				bekleyenSahne = null;
				sahneYukle(ad);
			}
		}
	}

	class Korutin {
		public IEnumerator e;
		public int kare;
		public double bitis;

		/// <summary>
		/// Runs to the next yield: null and a WWW (already done) wait one frame, WaitForSeconds waits scaled time.
		/// </summary>
		public void ilerlet() {
			if (!e.MoveNext()) {
				Motor.korutinler.Remove(this);
				return;
			}
			kare = Motor.kareNo;
			bitis = e.Current is WaitForSeconds w ? Time.zaman + w.saniye : 0;
		}
	}

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		List<Component> bilesenler = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Motor.nesneler.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable, and calls Awake when
		/// a hidden object is first shown.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() {
			// No Awake runs for a component added here, while Unity calls Awake inside
			// AddComponent on an active object.
			var b = new T { gameObject = this };
			bilesenler.Add(b);
			return b;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => bilesenler.OfType<T>().ToArray();
		internal Component GetComponent(Type type) => bilesenler.FirstOrDefault(type.IsInstanceOfType);
		/// <summary>
		/// Only whole names match here; Unity also takes a path such as "cinsiyetPanel/solkiz".
		/// </summary>
		public static GameObject Find(string name) => Motor.nesneler.FirstOrDefault(n => n.name == name && n.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// Positions add up along the parents; rotation and scale are plain values that move nothing else.
	/// </summary>
	public class Transform : Component {
		List<Transform> cocuklar = new List<Transform>();
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);
		public Transform parent { get; private set; }

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Transform GetChild(int index) => cocuklar[index];

		public void SetParent(Transform p) {
			var konum = position;
			parent?.cocuklar.Remove(this);
			parent = p;
			p?.cocuklar.Add(this);
			position = konum;
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool basladi;

		/// <summary>
		/// Calls a method by name, private too, widening arguments as reflection does and filling defaults.
		/// </summary>
		internal object cagir(string ad, params object[] arg) {
			var m = GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(this, m.GetParameters().Select((p, i) => i >= arg.Length ? p.DefaultValue
				: p.ParameterType.IsInstanceOfType(arg[i]) ? arg[i] : Convert.ChangeType(arg[i], p.ParameterType)).ToArray());
		}

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)cagir(methodName));
		public void StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)cagir(methodName, value));

		/// <summary>
		/// Returns nothing here, while Unity returns a Coroutine that can be yielded or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			var k = new Korutin { e = routine };
			Motor.korutinler.Add(k);
			k.ilerlet();
		}

		public void StopCoroutine(IEnumerator routine) => Motor.korutinler.RemoveAll(k => k.e == routine);
	}

	public class WaitForSeconds {
		internal float saniye;
		public WaitForSeconds(float seconds) => saniye = seconds;
	}

	public static class Time {
		internal static double zaman;
		public static float timeScale = 1;
		public static float time => (float)zaman;
	}

	public enum KeyCode { None, P, Q }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Motor.tuslar.Contains(key);
	}

	public enum SystemLanguage { Unknown, English, Turkish }

	public static class Application {
		/// <summary>The player setting: the host sets it.</summary>
		public static string version = "";
		public static string loadedLevelName { get; internal set; }

		/// <summary>From the UI culture's English name: tr_TR gives Turkish, en_US English, C Unknown.</summary>
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage dil) ? dil : SystemLanguage.Unknown;

		public static void OpenURL(string url) => Console.WriteLine("url: " + url);
		public static void LoadLevel(string name) => Motor.sahneYukle(name);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine("log: " + message);
	}

	public static class Random {
		static System.Random uretec = new System.Random();
		public static int Range(int min, int max) => uretec.Next(min, max);
	}

	/// <summary>
	/// A key/value text file, a line a key, read at first use and written at each Set and Save.
	/// </summary>
	public static class PlayerPrefs {
		static string yol = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "PlayerPrefs.txt");
		static Dictionary<string, string> degerler;

		public static string dosya {
			get => yol;
			set {
				yol = value;
				degerler = null;
			}
		}

		static Dictionary<string, string> d => degerler ??= File.Exists(yol)
			? File.ReadAllLines(yol).Select(s => s.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => d.ContainsKey(key);
		public static string GetString(string key) => d.GetValueOrDefault(key, "");
		public static float GetFloat(string key) => float.Parse(d.GetValueOrDefault(key, "0"), CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

		public static void SetString(string key, string value) {
			d[key] = value;
			// Each Set writes the file here, while Unity keeps the value in memory until Save or
			// quit.
			Save();
		}

		public static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(yol)));
			File.WriteAllLines(yol, d.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
