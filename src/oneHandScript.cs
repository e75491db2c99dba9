/*
 * Calls handsScript.vurdu on a trigger hit only when atakSira is 1 on "solEl" or 2 on "sagEl".
 */
using UnityEngine;

public class oneHandScript : MonoBehaviour {

	public handsScript mainScript;

	void OnTriggerEnter2D (Collider2D col) {
		if (mainScript.atakSira == 1 && gameObject.name == "solEl") {
			mainScript.vurdu ();
		}else if (mainScript.atakSira == 2 && gameObject.name == "sagEl"){
			mainScript.vurdu ();
		}
	}
}
