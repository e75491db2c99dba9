// Stand-in for the tween plug-in's GameObject extensions: each call adds a Tween behaviour that, after delay + time
// (scaled), leaves the object at the target; pingPong swings between start and target every time. Ease curves are
// not drawn, and a shake leaves the rotation as it was.
using System.Linq;
using UnityEngine;

public enum EaseType { linear, easeOutCirc, easeInOutElastic, spring }

public enum LoopType { none, pingPong }

public static class TweenUzantilari {

	public static void MoveTo(this GameObject go, Vector3 position, float time, float delay, EaseType easeType = EaseType.linear)
		=> Tween.ekle(go, "move", position, time, delay, LoopType.none);

	public static void RotateTo(this GameObject go, Vector3 rotation, float time, float delay)
		=> Tween.ekle(go, "rotate", rotation, time, delay, LoopType.none);

	public static void ScaleTo(this GameObject go, Vector3 scale, float time, float delay, EaseType easeType = EaseType.linear, LoopType loopType = LoopType.none)
		=> Tween.ekle(go, "scale", scale, time, delay, loopType);

	public static void FadeTo(this GameObject go, float alpha, float time, float delay)
		=> Tween.ekle(go, "fade", new Vector3(alpha, 0, 0), time, delay, LoopType.none);

	public static void ShakeRotation(this GameObject go, Vector3 amount, float time, float delay) { }
}

public class Tween : MonoBehaviour {

	string tur;
	Vector3 baslangic, hedef;
	float sure, baslama;
	LoopType dongu;
	bool basladi;

	public static void ekle(GameObject go, string tur, Vector3 hedef, float sure, float gecikme, LoopType dongu) {
		var t = go.AddComponent<Tween>();
		t.tur = tur;
		t.hedef = hedef;
		t.sure = sure;
		t.baslama = Time.time + gecikme;
		t.dongu = dongu;
	}

	/// <summary>
	/// When its delay is over it takes the current value as its start and stops the older tweens of its kind.
	/// </summary>
	void Update() {
		if (Time.time < baslama) return;
		if (!basladi) {
			basladi = true;
			baslangic = deger;
			foreach (var t in GetComponents<Tween>().TakeWhile(t => t != this)) {
				if (t.tur == tur) t.enabled = false;
			}
		}
		float k = sure <= 0 ? 1 : (Time.time - baslama) / sure;
		if (dongu == LoopType.pingPong) {
			k %= 2;
			if (k > 1) k = 2 - k;
		} else if (k >= 1) {
			k = 1;
			enabled = false;
		}
		deger = Vector3.Lerp(baslangic, hedef, k);
	}

	Vector3 deger {
		get {
			switch (tur) {
				case "move": return transform.position;
				case "rotate": return transform.eulerAngles;
				case "scale": return transform.localScale;
				default: return new Vector3(GetComponent<SpriteRenderer>().color.a, 0, 0);
			}
		}
		set {
			switch (tur) {
				case "move": transform.position = value; break;
				case "rotate": transform.eulerAngles = value; break;
				case "scale": transform.localScale = value; break;
				default: GetComponent<SpriteRenderer>().color.a = value.x; break;
			}
		}
	}
}
