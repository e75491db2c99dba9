using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own PlayerPrefs file, the clock running, and what the engine prints.
/// </summary>
public abstract class Ortak {

	protected StringWriter cikti = new StringWriter();

	protected Ortak() {
		PlayerPrefs.dosya = Path.GetTempFileName();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Console.SetOut(cikti);
		Ornek.Kur();
	}

	/// <summary>Loads a scene as its buttons do and runs its first frames.</summary>
	protected string ac(string sahne) {
		Application.LoadLevel(sahne);
		return calistir("wait 0.1");
	}

	/// <summary>Runs the example's commands and returns what they printed.</summary>
	protected string calistir(params string[] komutlar) {
		cikti.GetStringBuilder().Clear();
		foreach (var k in komutlar) Ornek.Komut(k);
		return cikti.ToString();
	}

	protected static T bul<T>(string ad) => GameObject.Find(ad).GetComponent<T>();
}
