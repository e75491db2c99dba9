/*
 * Counts app launches in PlayerPrefs, then posts the game name to a server and splits the reply on
 * <br/> into a version number and two banner sets. If the server version is newer than the app,
 * the update path runs. Otherwise a banner image is downloaded and shown when the launch count
 * fits the reply's interval. While the banner is up, two text colors alternate, and the banner can
 * open its link or be closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

public class istatistik : MonoBehaviour {

	public bool reklamiGoster = false;

	public Text txt1,txt2;

	public float oyunaGirisSayisi;

	public string oyunAdi;

	public string dataUrl = "https://games.example/sistem/oyunSistemleri.php";

	public GameObject bannerPanelGO,bannerTextureGO,bannerTextGO;

	Image bannerTextureImgObj;

	Text bannerTextObj;

	Texture2D bannerTexture;

	string bannerLink,bannerImg,bannerText,bannerOynanma;

	float gameVersion;

	void Start(){
		
		// The count is raised before it is read, so the first launch reads 1.
		istatistikTut ("oyunaGirisSayisi");
		oyunaGirisSayisi = PlayerPrefs.GetFloat ("istOyunaGirisSayisi");
		
		bannerTextureImgObj = bannerTextureGO.GetComponent<Image>();
		bannerTextObj = bannerTextGO.GetComponent<Text>();
		
		bannerPanelGO.SetActive (false);
		
		StartCoroutine(sitedenVerileriCek());
		
	}
	
	IEnumerator sitedenVerileriCek(){
		
		WWWForm form = new WWWForm();
		
		form.AddField ("oyunAdi", oyunAdi);
		
		WWW downloadW = new WWW(dataUrl, form);
		yield return downloadW;
		
		if(downloadW.error != null){
			
			Debug.Log("Siteden verileri alamadık. Hata: " + downloadW.error);
			yield break;
		}
		string[] gelenBilgiler = null;
		
		// Part 0 is the version; parts 1 to 4 hold image URL, link, text and interval for Turkish
		// systems, and parts 5 to 8 the same for other systems. Fewer than 9 parts leaves the
		// banner hidden.
		gelenBilgiler = Regex.Split (downloadW.text, "<br/>");
			
		if (string.IsNullOrEmpty(downloadW.text) || gelenBilgiler.Length < 9) {
			
			yield break;
			
		}
		if (dilKontrol()) {

			bannerImg = gelenBilgiler[1];
			bannerLink = gelenBilgiler[2];
			bannerText = gelenBilgiler[3];
			bannerOynanma = gelenBilgiler[4];
			
		} else {
			
			bannerImg = gelenBilgiler[5];
			bannerLink = gelenBilgiler[6];
			bannerText = gelenBilgiler[7];
			bannerOynanma = gelenBilgiler[8];
			
		}
		
		// A failed parse leaves gameVersion at 0, which is never newer than the app.
		float.TryParse (gelenBilgiler [0], NumberStyles.Float, CultureInfo.InvariantCulture, out gameVersion);
		
		//GÜNCELLEME KONTROLÜ YAPIYORUZ
		if (guncellemeKontrol ()) {
			
			guncellemeGoster ();
			
		} else {
			
			float bannerSuresi = 5f;
			// A failed parse sets bannerSuresi to 0, and a count modulo 0 is NaN, so no banner
			// shows. With an interval of 5, launches 5, 10 and 15 show it.
			float.TryParse (bannerOynanma, out bannerSuresi);
			
			if(oyunaGirisSayisi % bannerSuresi == 0){
												
				StartCoroutine( getImage(bannerImg) );
			}			
		}		
	}
	
	IEnumerator getImage(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			bannerTexture = www.texture;
			
			bannerGoster();
		}else{
			
			Debug.Log ("Banner resmi çekilemedi. Hata: "+www.error);
			yield break;
			
		}
		
		
		
	}
	
	
	/// <summary>
	/// Example: app version 1.2.7 reads as 1.2, so a server value of 1.3 counts as newer and 1.2
	/// does not.
	/// </summary>
	private bool guncellemeKontrol(){
		
		// Like the server's version, the app version is read as major.minor with a dot, in any culture.
		float cihazGameVersion = float.Parse(Regex.Match(Application.version, @"^\d+(\.\d+)?").Value, CultureInfo.InvariantCulture);
		
		if (gameVersion > cihazGameVersion) {
			
			return(true);
			
		} else {
			
			return(false);
			
		}
		
		
	}
	
	
	private bool dilKontrol(){
		
		if (Application.systemLanguage == SystemLanguage.Turkish) {
			
			return(true);
			
		} else {
			
			return(false);
			
		}
		
		
	}
	
	
	/// <summary>
	/// Needs link, text, interval and a loaded texture; the sprite covers the whole texture with a
	/// bottom-left pivot.
	/// </summary>
	private void bannerGoster(){
		
		if(string.IsNullOrEmpty (bannerLink) || 
		   string.IsNullOrEmpty (bannerText) || 
		   string.IsNullOrEmpty (bannerOynanma) || 
		   bannerTexture == null){
			
			Debug.Log ("Hata! Eksik bir şey mi var acaba?");
			return;
			
		}
		
		
		Debug.Log ("Banner Göster");
		
		bannerPanelGO.SetActive(true);
		
		bannerTextureImgObj.sprite = Sprite.Create(bannerTexture,new Rect(0, 0, bannerTexture.width, bannerTexture.height), Vector2.zero);
		
		bannerTextureImgObj.enabled = true;
		
		bannerTextObj.text = bannerText;
		
		reklamiGoster = true;
		
		StartCoroutine (reklamAnimasyonu());
	}
	
	public void bannerGoToLink(){
		
		Application.OpenURL (bannerLink);
		
		closeBanner();
		
	}
	
	/// <summary>
	/// Clearing reklamiGoster ends the color loop, which checks the flag each time it restarts
	/// itself.
	/// </summary>
	public void closeBanner(){
		
		bannerPanelGO.SetActive(false);
		
		reklamiGoster = false;
		
		StopCoroutine (reklamAnimasyonu());		
	}
	
	
	private void guncellemeGoster(){
		
		
		Debug.Log ("Güncelleme Göster");
		
		
	}

	/// <summary>
	/// Swaps the two text colors every 0.5 s by restarting itself after each full cycle, so it
	/// stops within a second after reklamiGoster is cleared.
	/// </summary>
	public IEnumerator reklamAnimasyonu(){

		if (!reklamiGoster) {
			yield break;
		}
		
		Color32 renk = new Color32(50,50,50,255);
		Color32 renk2 = new Color32(117,76,40,255);

		txt1.color = renk;
		txt2.color = renk2;

		yield return new WaitForSeconds (0.5f);

		txt1.color = renk2;
		txt2.color = renk;

		yield return new WaitForSeconds (0.5f);

		StartCoroutine (reklamAnimasyonu());

	}

	/// <summary>
	/// Only oyunaGirisSayisi is recognized; any other name is logged and nothing is saved.
	/// </summary>
	public void istatistikTut(string tutulacakIstatistik){
		if (tutulacakIstatistik == "oyunaGirisSayisi") {// oyuna giriş sayımız
			PlayerPrefs.SetFloat ("istOyunaGirisSayisi", PlayerPrefs.GetFloat ("istOyunaGirisSayisi") + 1);
		}else{
			Debug.Log (tutulacakIstatistik + " - istatistik kaydedilemedi. böyle bir istatistik yok.");
			return;
		}
		PlayerPrefs.Save ();
	}
	
}
