/*
 * Plays a random hit clip from kizSesleri or erkekSesleri on this object's AudioSource, chosen by
 * cinsiyet and favouring clips not yet played. The matching Calinan list records played clips and
 * is never cleared here. Once it holds every clip, any draw plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class sesScript : MonoBehaviour {
	
	public List<AudioClip> erkekSesleri = new List<AudioClip>();  //sesler tutan liste
	public List<AudioClip> kizSesleri = new List<AudioClip>();
	public List<AudioClip> erkekCalinan = new List<AudioClip>(); //calnıan sesleri tutan liste
	public List<AudioClip> kizCalinan = new List<AudioClip>(); //calnıan sesleri tutan liste

	int sira;
	AudioSource kasetCalar;

	void Start () {
		kasetCalar = gameObject.GetComponent<AudioSource>();
	}

	public void vurmaSesi (string cinsiyet) {
		if (cinsiyet == "kiz") {
			sira = Random.Range (0, kizSesleri.Count);
			// Redraws by recursion while the drawn clip was already played and some clip is still
			// unplayed. With 4 clips and 3 played, each draw stops with a 1 in 4 chance.
			if (kizCalinan.Contains (kizSesleri [sira]) && kizCalinan.Count < kizSesleri.Count) {
				vurmaSesi ("kiz");
			} else {
				kasetCalar.clip = kizSesleri [sira];
				kasetCalar.Play ();
				if (!kizCalinan.Contains (kizSesleri [sira])) {
					kizCalinan.Add (kizSesleri [sira]);
				}
			}
		} else if (cinsiyet == "erkek") {
			sira = Random.Range (0, erkekSesleri.Count);
			if (erkekCalinan.Contains (erkekSesleri [sira]) && erkekCalinan.Count < erkekSesleri.Count) {
				vurmaSesi ("erkek");
			} else {
				kasetCalar.clip = erkekSesleri [sira];
				kasetCalar.Play ();
				if (!erkekCalinan.Contains (erkekSesleri [sira])) {
					erkekCalinan.Add (erkekSesleri [sira]);
				}
			}
		}
	}
}
