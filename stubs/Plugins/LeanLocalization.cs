// Stand-in for the Lean localization plug-in: the list of languages and the current one; no texts are translated.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean {

	public class LeanLocalization : MonoBehaviour {

		public static LeanLocalization Instance;
		public List<string> Languages = new List<string>();
		public string CurrentLanguage;

		void Awake() {
			Instance = this;
		}

		/// <summary>Switches only to a language in the list.</summary>
		public void SetLanguage(string newLanguage) {
			if (Languages.Contains(newLanguage) && newLanguage != CurrentLanguage) {
				CurrentLanguage = newLanguage;
				Console.WriteLine("language: " + newLanguage);
			}
		}
	}
}
