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
	}
}
