// Stand-in for the Unity engine's values and components: vectors, colours, sprites, sound (a device: it prints),
// animation curves, 2D trigger boxes and WWW (real HTTP, done when it is made).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public int sortingOrder;
		/// <summary>
		/// color is a field here, so color.a = 0 changes it; in Unity it is a property, and that
		/// line does not compile.
		/// </summary>
		public Color color = new Color(1, 1, 1);
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Any active object's camera counts here, the first one made; Unity returns the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Motor.nesneler.Where(n => n.activeInHierarchy).Select(n => n.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AudioClip : Object { }

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() => Console.WriteLine("sound: " + clip?.name + " (volume " + AudioListener.volume + ")");
	}

	public struct Keyframe {
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve {
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

		/// <summary>Straight lines between the keys, held before the first and after the last.</summary>
		public float Evaluate(float time) {
			for (int i = 1; i < keys.Length; i++) {
				if (time < keys[i].time) {
					var a = keys[i - 1];
					// Straight segments here; Unity bends the curve through each key's tangents,
					// flat for Keyframe(time, value), so its moves ease in and out.
					return time <= a.time ? a.value : a.value + (keys[i].value - a.value) * (time - a.time) / (keys[i].time - a.time);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	/// <summary>
	/// Curves on the animated object itself: a Transform's "localPosition.x"/"localPosition.y", or a public field of
	/// one of its behaviours (a bool takes the last key passed, non-zero is true).
	/// </summary>
	public class AnimationClip : Object {
		internal List<(Type tur, string alan, AnimationCurve egri)> egriler = new List<(Type, string, AnimationCurve)>();
		public float length => egriler.Max(e => e.egri.keys.Last().time);
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) => egriler.Add((type, propertyName, curve));
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		public bool isPlaying { get; private set; }
		double baslangic;

		public void Play() {
			isPlaying = true;
			baslangic = Time.zaman;
		}

		public void Stop() => isPlaying = false;

		internal void ornekle() {
			if (!isPlaying) return;
			float t = (float)(Time.zaman - baslangic);
			if (t >= clip.length) {
				t = clip.length;
				isPlaying = false;
			}
			foreach (var (tur, alan, egri) in clip.egriler) {
				if (tur == typeof(Transform) && alan == "localPosition.x") transform.localPosition.x = egri.Evaluate(t);
				else if (tur == typeof(Transform)) transform.localPosition.y = egri.Evaluate(t);
				else {
					var f = tur.GetField(alan);
					f.SetValue(gameObject.GetComponent(tur), f.FieldType == typeof(bool) ? egri.keys.Where(k => k.time <= t).DefaultIfEmpty(egri.keys[0]).Last().value != 0 : egri.Evaluate(t));
				}
			}
		}
	}

	public class Collider2D : Behaviour { }

	/// <summary>A box of size centred on the object's position.</summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal bool ortusur(BoxCollider2D o) {
			Vector3 a = transform.position, b = o.transform.position;
			// Scale is ignored here and no Rigidbody2D is needed, while Unity scales the box and
			// sends triggers only if one of the pair has a Rigidbody2D.
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
		}
	}

	public class WWWForm {
		internal Dictionary<string, string> alanlar = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) => alanlar[fieldName] = value;
	}

	/// <summary>
	/// A GET, or a POST of a form's fields, sent when it is made; error is null when the answer is fine.
	/// </summary>
	public class WWW {
		static HttpClient istemci = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		byte[] veri = new byte[0];
		string url;
		public string error { get; }

		public WWW(string url, WWWForm form = null) {
			this.url = url;
			try {
				var istek = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (form != null) istek.Content = new FormUrlEncodedContent(form.alanlar);
				// Blocks until the answer comes, for up to 10 s; Unity's WWW works in the
				// background and is done only after a coroutine yields it.
				var yanit = istemci.Send(istek);
				var akis = new MemoryStream();
				yanit.Content.ReadAsStream().CopyTo(akis);
				veri = akis.ToArray();
				if (!yanit.IsSuccessStatusCode) error = (int)yanit.StatusCode + " " + yanit.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public string text => Encoding.UTF8.GetString(veri);

		/// <summary>Sized from the PNG header; null when the data is no PNG.</summary>
		public Texture2D texture => veri.Length < 24 || Encoding.ASCII.GetString(veri, 1, 3) != "PNG" ? null
			: new Texture2D(BinaryPrimitives.ReadInt32BigEndian(veri.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(veri.AsSpan(20))) { name = Path.GetFileName(url) };
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = new Color(0, 0, 0);
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			List<Action> dinleyiciler = new List<Action>();
			public void AddListener(Action call) => dinleyiciler.Add(call);
			public void Invoke() => dinleyiciler.ForEach(d => d());
		}
	}
}
