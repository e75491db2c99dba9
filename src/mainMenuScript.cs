/*
 * Runs the main menu. Start defaults the "ses" preference to 1, shows sesAcikImg or sesKapaliImg
 * to match it, and plays this object's AudioSource. sesAyar flips the preference and
 * AudioListener.volume together between 0 and 1. The other handlers toggle the help panel, hide
 * the banner before opening cinsiyetPanel, and store each hand's choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenuScript : MonoBehaviour {

	public GameObject sesAyarBtn, bilgilendirmePanel, cinsiyetPanel;
	public Sprite sesAcikImg, sesKapaliImg;

	void Start () {

		// Without this default, GetFloat returns 0 on first launch, so the menu would show sound
		// as off.
		if (!PlayerPrefs.HasKey("ses")) {
			PlayerPrefs.SetFloat("ses",1);
		}

		if (PlayerPrefs.GetFloat("ses") > 0) {
			sesAyarBtn.GetComponent<Image> ().sprite = sesAcikImg;
		} else {
			sesAyarBtn.GetComponent<Image>().sprite = sesKapaliImg;
		}

		muzikCal ();
	}

	public void sesAyar () {

		if (PlayerPrefs.GetFloat("ses") > 0) {
			sesAyarBtn.GetComponent<Image>().sprite = sesKapaliImg;
			PlayerPrefs.SetFloat("ses", 0);
			AudioListener.volume = 0;
		} else {
			sesAyarBtn.GetComponent<Image>().sprite = sesAcikImg;
			PlayerPrefs.SetFloat("ses", 1);
			AudioListener.volume = 1;
		}
	}

	public void yardimScript () {
		if(bilgilendirmePanel.activeSelf) {
			bilgilendirmePanel.SetActive(false);
		} else {
			bilgilendirmePanel.SetActive(true);
		}
	}

	public void muzikCal () {
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	public void cinsiyetSecim () {
		GameObject.Find ("reklamGO").GetComponent<ReklamScript> ().bannerGizleF ();
		cinsiyetPanel.SetActive (true);
	}

	// cinsiyetPanel's buttons store each hand's skin, "kiz" or "erkek", which handsScript reads in the game.
	public void solElSecim (string cinsiyet) {
		PlayerPrefs.SetString ("solSecim", cinsiyet);
	}

	public void sagElSecim (string cinsiyet) {
		PlayerPrefs.SetString ("sagSecim", cinsiyet);
	}
}
