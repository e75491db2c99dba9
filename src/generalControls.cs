/*
 * On start, picks the interface language, restores the saved mute setting and shows or hides the
 * banner ad depending on the loaded scene; it also offers helpers that open a URL or load a scene
 * by name.
 */
using UnityEngine;
using Lean;

public class generalControls : MonoBehaviour {

	public string dil;

	public void dilAyarla(){

		// The system language is saved only when no choice is stored yet, so later runs keep the
		// saved value even if the device language changes.
		if (!PlayerPrefs.HasKey("dil")) {
			dil = Application.systemLanguage.ToString();
			PlayerPrefs.SetString("dil",dil);
		}else{
			dil = PlayerPrefs.GetString("dil");
		}

		for (int i=0; i<LeanLocalization.Instance.Languages.Count; i++) {


			// An entry whose name equals dil switches to it, and every other entry reapplies the
			// current language.
			if(dil == LeanLocalization.Instance.Languages[i].ToString()){
				LeanLocalization.Instance.SetLanguage(dil);
			}else{
				LeanLocalization.Instance.SetLanguage(LeanLocalization.Instance.CurrentLanguage);
			}
				
		}
		Debug.Log(dil);
	}

	void Start(){
		dilAyarla ();

	//	mute kontrol - oyun başlayınca muteyse kapatıyoruz
		if (PlayerPrefs.HasKey ("ses")) {

			// Any positive saved value unmutes fully, so a saved 0.4 still gives volume 1; without
			// the key the volume is left as it is.
			if(PlayerPrefs.GetFloat("ses") > 0){
				AudioListener.volume = 1;
			}else{
				AudioListener.volume = 0;
			}
		
		}

		//	game sahnesindeysek banner reklamı gizliyoruz
		if (Application.loadedLevelName == "game") {
			GameObject.Find("reklamGO").GetComponent<ReklamScript>().bannerGizleF();
		}else if(Application.loadedLevelName == "mainMenu"){
			GameObject.Find("reklamGO").GetComponent<ReklamScript>().bannerGosterF();
		}
	}

	public void urlAc(string url){
		Application.OpenURL (url);
	}

	public void sahneAc(string sahneAdi){
		Application.LoadLevel (sahneAdi);
	}
}
