/*
 * Runs a two-player slap game where one hand attacks and the other dodges, driven by taps (solTik,
 * sagTik) or the Q and P keys. atakSira picks the attacker, and a hit reported through vurdu
 * scores a point, plays the hit animation and sounds, then resets the round. A swing with no hit
 * reported within 0.5 s passes the attack to the other side. Each dodge adds to kacirmaSayisi, and
 * the third cuffs the defender so it cannot dodge again that round. Coroutines share many flags,
 * and the first side to reach 10 points starts gameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class handsScript : MonoBehaviour {
	
	/// <summary>
	/// 1 means the left hand attacks and the right defends, 2 the reverse; sorting, arrows, X marks
	/// and the arena turn all branch on it.
	/// </summary>
	public int atakSira = 2;

	/// <summary>
	/// Dodges by the current defender this round; values of 3 or more all show three marks and
	/// start cuffing, and degiskenleriSifirla sets it back to 0.
	/// </summary>
	public int kacirmaSayisi;
	public bool hazir = true;

	public GameObject solEl;
	public GameObject sagEl;

	public GameObject solBtn;
	public GameObject sagBtn;

	public AnimationClip solAtak, solDefans;
	public AnimationClip sagAtak, sagDefans;
	public AnimationClip solVurdu;
	public AnimationClip sagVurdu;
	private Animation solAnim;
	private Animation sagAnim;

	/// <summary>
	/// Copies of the animation-done flags on solAnimKontrol and sagAnimKontrol, refreshed in
	/// Update; a tap is ignored while its own hand's flag is false.
	/// </summary>
	public bool solAnimBitti = true;
	public bool sagAnimBitti = true;

	/// <summary>
	/// atakYapildi is set on a swing and vuruldu when vurdu reports a hit; vuramayisKontrolEdildi
	/// stops the miss check from running twice in one round. degiskenleriSifirla clears all three.
	/// </summary>
	public bool atakYapildi, vuruldu, vuramayisKontrolEdildi;

	public bool start = true, sahneAyarlansin;

	public bool animasyonBitmis;

	public int solSkor, sagSkor;
	public Text solSkorTxt, sagSkorTxt;

	public GameObject solSS;
	public GameObject sagSS;

	public bool saldiranTikladi;
	public bool savunanTikladi;
	public bool arenaDondu;

	private float saldiriZamani,savunmaZamani;

	private SpriteRenderer solSR, sagSR, solKSR, sagKSR;

	public solScript solAnimKontrol;
	public sagScript sagAnimKontrol;

	public GameObject arena;

	public bool solVurabilir, sagVurabilir;

	public GameObject solX, sagX;

	GameObject solKizariklik, sagKizariklik;

	public bool kacirmaIsle;

	/// <summary>
	/// kelepcele asks kelepceAyarla to cuff the defender, and kelepcelendi records that it has,
	/// which blocks the defender's taps until the next reset.
	/// </summary>
	public bool kelepcele, kelepcelendi;

	public bool gameOverOldu;

	//Ses Kodları

	public AudioClip slapSesi, kacirmaSesi, kelepceSesi;

	AudioSource solAS,sagAS;

	GameObject solKelepce, sagKelepce;

	public GameObject winnerObj;

	public GameObject solPanel, sagPanel;

	public GameObject solFinish, sagFinish;

	public sesScript sesControl;

	//Skinler
	public Sprite kizEl, erkekEl;

	public GameObject solOk,sagOk;

	/// <summary>
	/// A finished match leaves timeScale at 0, so it is set back to 1 here when the scene loads
	/// again.
	/// </summary>
	private void Awake(){
		Time.timeScale = 1;
	}

	void Start () {

		solSR = solEl.GetComponent<SpriteRenderer>();
		sagSR = sagEl.GetComponent<SpriteRenderer>();
		// Child 1 of each hand is read as its redness overlay and child 0 as its cuffs, so these
		// lookups depend on that child order.
		solKizariklik = solEl.transform.GetChild(1).gameObject;
		sagKizariklik = sagEl.transform.GetChild(1).gameObject;

		// skinleri ayarlıyoruz
		if (PlayerPrefs.GetString ("solSecim") == "kiz") {
			solSR.sprite = kizEl;
		}else if(PlayerPrefs.GetString ("solSecim") == "erkek"){
			solSR.sprite = erkekEl;
		}

		if (PlayerPrefs.GetString ("sagSecim") == "kiz") {
			sagSR.sprite = kizEl;
		}else if(PlayerPrefs.GetString ("sagSecim") == "erkek"){
			sagSR.sprite = erkekEl;
		}
		// bitiyor
			
		solKelepce = solEl.transform.GetChild(0).gameObject;
		sagKelepce = sagEl.transform.GetChild(0).gameObject;

		solKSR = solKizariklik.GetComponent<SpriteRenderer>();
		sagKSR = sagKizariklik.GetComponent<SpriteRenderer>();
		solAnim = solEl.GetComponent<Animation>();
		sagAnim = sagEl.GetComponent<Animation>();
		sagAS = sagEl.GetComponent<AudioSource>();
		solAS = solEl.GetComponent<AudioSource>();

		if (atakSira == 1) {
			sagVurabilir = false;
			solVurabilir = true;
		}else if(atakSira == 2){
			solVurabilir = false;
			sagVurabilir = true;
		}

		// Arrows, draw order and dodge marks are set for the starting attacker.
		oklariAyarla ();
		sahneyiAyarla();
		StartCoroutine ("kacmaSayiGoster", 0);
	}

	private void oklariAyarla(){
		
		if (atakSira == 1) {
			
			
			solOk.SetActive (true);
			sagOk.SetActive (false);
			
			// Pulses the attacker's arrow and its first child with a looping ping-pong scale.
			solOk.ScaleTo (new Vector3 (0.75f, 0.75f, 0.75f), 0.7f, 0, easeType:EaseType.easeInOutElastic,loopType:LoopType.pingPong);
			solOk.transform.GetChild (0).gameObject.ScaleTo (new Vector3 (0.5f, 0.5f, 0.5f), 0.7f, 0, easeType:EaseType.easeInOutElastic,loopType:LoopType.pingPong);

		}else if (atakSira == 2) {
			
			sagOk.SetActive (true);
			solOk.SetActive (false);
			
			sagOk.ScaleTo (new Vector3 (0.75f, 0.75f, 0.75f), 0.7f, 0, easeType:EaseType.easeInOutElastic,loopType:LoopType.pingPong);
			sagOk.transform.GetChild (0).gameObject.ScaleTo (new Vector3 (0.5f, 0.5f, 0.5f), 0.7f, 0, easeType:EaseType.easeInOutElastic,loopType:LoopType.pingPong);
			
		}
	
	}

	/// <summary>
	/// Hands the attack to the other side by flipping atakSira and the can-hit flags, clearing the
	/// round and turning the arena half a turn, back and forth on alternate calls.
	/// </summary>
	public void atakSiraDegistir(){

		if (atakSira == 1) {
			atakSira = 2;
			sagVurabilir = true;
			solVurabilir = false;
		}else if(atakSira == 2){
			atakSira=1;
			sagVurabilir = false;
			solVurabilir = true;
		}

		// Set before degiskenleriSifirla starts hazirOl, so taps stay blocked until that coroutine
		// resumes.
		hazir = false;

		degiskenleriSifirla();
	
		sahneAyarlansin = true;
	
	if(arenaDondu == false){
		arena.RotateTo(new Vector3(0,0,180),0.5f,0);
		arenaDondu = true;
	}else{
		arena.RotateTo(new Vector3(0,0,0),0.5f,0);
		arenaDondu = false;
	}
    }
		
	/// <summary>
	/// Even a zero-second wait resumes on a later frame, so hazir comes back one frame late, not at
	/// once.
	/// </summary>
	IEnumerator hazirOl(){	
		yield return new WaitForSeconds(0f);
		hazir = true;	
	}

	/// <summary>
	/// Hides the attacker's X marks and shows the defender's dodge count as up to three marks.
	/// After a dodge it is called with a 1 s delay, and on reset with 0. For example, with atakSira
	/// 2 and kacirmaSayisi 2, the first two children of solX are on. A third dodge turns on all
	/// three, sets kelepcele, waits for the left animation to end and then starts kelepceAyarla.
	/// </summary>
	public IEnumerator kacmaSayiGoster(float saniye = 0){
		yield return new WaitForSeconds (saniye);

		if (atakSira == 1) {

			solX.transform.GetChild (0).gameObject.SetActive (false);
			solX.transform.GetChild (1).gameObject.SetActive (false);
			solX.transform.GetChild (2).gameObject.SetActive (false);

			if (kacirmaSayisi == 0) {
				sagX.transform.GetChild (0).gameObject.SetActive (false);
				sagX.transform.GetChild (1).gameObject.SetActive (false);
				sagX.transform.GetChild (2).gameObject.SetActive (false);
			}else if(kacirmaSayisi == 1){
				sagX.transform.GetChild (0).gameObject.SetActive (true);
				sagX.transform.GetChild (1).gameObject.SetActive (false);
				sagX.transform.GetChild (2).gameObject.SetActive (false);
			}else if(kacirmaSayisi == 2){
				sagX.transform.GetChild (0).gameObject.SetActive (true);
				sagX.transform.GetChild (1).gameObject.SetActive (true);
				sagX.transform.GetChild (2).gameObject.SetActive (false);
			}else if(kacirmaSayisi >= 3){
				sagX.transform.GetChild (0).gameObject.SetActive (true);
				sagX.transform.GetChild (1).gameObject.SetActive (true);
				sagX.transform.GetChild (2).gameObject.SetActive (true);
				kelepcele = true;
				while(!sagAnimBitti){
					yield return null;
				}
				StartCoroutine ("kelepceAyarla",0f);
			}

		}else if (atakSira == 2) {

			sagX.transform.GetChild (0).gameObject.SetActive (false);
			sagX.transform.GetChild (1).gameObject.SetActive (false);
			sagX.transform.GetChild (2).gameObject.SetActive (false);

			if (kacirmaSayisi == 0) {
				solX.transform.GetChild (0).gameObject.SetActive (false);
				solX.transform.GetChild (1).gameObject.SetActive (false);
				solX.transform.GetChild (2).gameObject.SetActive (false);
			}else if(kacirmaSayisi == 1){
				solX.transform.GetChild (0).gameObject.SetActive (true);
				solX.transform.GetChild (1).gameObject.SetActive (false);
				solX.transform.GetChild (2).gameObject.SetActive (false);
			}else if(kacirmaSayisi == 2){
				solX.transform.GetChild (0).gameObject.SetActive (true);
				solX.transform.GetChild (1).gameObject.SetActive (true);
				solX.transform.GetChild (2).gameObject.SetActive (false);
			}else if(kacirmaSayisi >= 3){
				solX.transform.GetChild (0).gameObject.SetActive (true);
				solX.transform.GetChild (1).gameObject.SetActive (true);
				solX.transform.GetChild (2).gameObject.SetActive (true);
				kelepcele = true;
				while(!solAnimBitti){
					yield return null;
				}
				StartCoroutine ("kelepceAyarla",0f);
			}

		}

	}

	/// <summary>
	/// If kelepcele is set and the defender is neither cuffed nor hit, it waits saniye seconds and
	/// then for the defender's animation to end. It then grows the defender's cuffs from scale 2 to
	/// 1 and plays the cuff sound. If kelepcele is clear, it fades both cuffs out over half a
	/// second, and after 1 s restores their alpha and hides them, so the next cuffing shows fully
	/// opaque.
	/// </summary>
	public IEnumerator kelepceAyarla(float saniye){

		if (kelepcele) {		//	kelepçele true ise
			if (!kelepcelendi && !vuruldu) { // kelepçelenmemiş ve vurulmamışsa
				yield return new WaitForSeconds (saniye);
				if (atakSira == 1) {	//	birinci oyuncu kontrol ediyorsa
					while(!sagAnimBitti){
						yield return null;
					}
					sagKelepce.transform.localScale = new Vector3 (2, 2, 2);
					sagKelepce.ScaleTo (new Vector3 (1,1,1), 1, 0,easeType: EaseType.easeOutCirc);
					sagKelepce.SetActive (true);

				} else {	//	ikinci oyuncu kontrol ediyorsa
					while(!solAnimBitti){
						yield return null;
					}
					solKelepce.transform.localScale = new Vector3 (2, 2, 2);
					solKelepce.ScaleTo (new Vector3 (1,1,1), 1, 0,easeType: EaseType.easeOutCirc);
					solKelepce.SetActive (true);

				}
				kelepcele = false;
				kelepcelendi = true;
				this.gameObject.GetComponent<AudioSource> ().clip = kelepceSesi;
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}

		}else{		//	false ise, parmaklıkları kapat
			sagKelepce.FadeTo (0, 0.5f, 0);
			solKelepce.FadeTo (0, 0.5f, 0);
			yield return new WaitForSeconds (1f);
			solKelepce.FadeTo (1, 0.5f, 0);
			sagKelepce.FadeTo (1, 0.5f, 0);
			solKelepce.SetActive (false);
			sagKelepce.SetActive (false);
		}

	}

	/// <summary>
	/// As attacker, the left hand swings only if solVurabilir; as defender, it dodges unless
	/// cuffed. Taps are ignored while hazir is false, while the left animation runs, or after game
	/// over.
	/// </summary>
	public void solTik(){

		if (hazir && solAnimBitti && !gameOverOldu) {
			
			if (atakSira == 1) {
				if(solVurabilir){
					
					solAnim.clip = solAtak;
					// Order 2 draws the swinging hand above the defender, which sits at 0.
					solSR.sortingOrder = 2;
					atakYapildi = true;
					
					// The miss check is started before the clip plays, and its first part runs
					// immediately.
					StartCoroutine("vuramayisKontrol");
					
					solAnim.Play ();
				}
				
			} else if (atakSira == 2) {
				if (!kelepcelendi) {
					solAnim.clip = solDefans;
					solSR.sortingOrder = 0;
					
					solAnim.Play ();
					
					kacirmaSayisi++;
					
					// Holds only until the next Update, which copies solAnimKontrol's flag over
					// it.
					solAnimBitti = false;
					
					StartCoroutine ("kacmaSayiGoster", 1f);
				}
			}
		}
	}

	/// <summary>
	/// Same as solTik for the right hand, with the attacker and defender roles swapped by atakSira.
	/// </summary>
	public void sagTik(){

		if(hazir && sagAnimBitti && !gameOverOldu){

			if(atakSira == 1){
				if (!kelepcelendi) {
					
					sagAnim.clip = sagDefans;
					sagSR.sortingOrder = 0;
					
					sagAnimBitti = false;
					sagAnim.Play ();
					
					kacirmaSayisi++;
					
					
					StartCoroutine ("kacmaSayiGoster", 1f);
				}
			}else if(atakSira == 2){
				if(sagVurabilir){
					
					sagAnim.clip = sagAtak;
					sagSR.sortingOrder = 2;
					atakYapildi = true;
					
					StartCoroutine("vuramayisKontrol");
					
					sagAnim.Play();
				}
			}
		}
	}

	/// <summary>
	/// Credits a hit to the current attacker. It stops the defender's animation, slides that hand
	/// back to x ±14.3 over 0.5 s, blocks taps, adds a point, plays the slap, shakes the camera and
	/// deepens the redness. Setting vuruldu keeps the pending miss check from passing the attack
	/// on.
	/// </summary>
	public void vurdu(){

		if (atakSira == 1) {

			sagAnim.Stop();
			
			
			sagEl.MoveTo(new Vector3(14.3f,0,0),0.5f,0);
			
			hazir = false;

			solSkor++;
			
			StartCoroutine("vurduAnim","sol");

			solAS.clip = slapSesi;
			solAS.Play();


		}else if(atakSira == 2){

			solAnim.Stop();
			
			solEl.MoveTo(new Vector3(-14.3f,0,0),0.5f,0);
			
			hazir = false;

			sagSkor++;
			
			StartCoroutine("vurduAnim","sag");
			
			sagAS.clip = slapSesi;
			sagAS.Play();
			
		}

		vuruldu = true;
		
		UnityEngine.Camera.main.gameObject.ShakeRotation (new Vector3 (2, 2, 2), 0.15f, 0);

		kizariklikAyarla ();
	}

	/// <summary>
	/// Plays the reaction sound 0.3 s after the slap; cinsiyet is the saved skin choice of the hand
	/// that was hit.
	/// </summary>
	public IEnumerator tepkiSesi(string cinsiyet){
		yield return new WaitForSeconds(0.3f);

		sesControl.vurmaSesi (cinsiyet);

	}

	/// <summary>
	/// Plays the attacker's hit clip and waits until it stops. It then resets the round and marks
	/// the defender's animation finished, since vurdu stopped that animation. The score check runs
	/// only after this wait, so a tenth point ends the game once the clip is over.
	/// </summary>
	public IEnumerator vurduAnim(string vuran){

		if (vuran == "sol") {

			StartCoroutine("tepkiSesi", PlayerPrefs.GetString ("sagSecim"));		//	karşıdakini cinsiyeti doğru sese erişmesi için atıyoruz

			solAnim.Stop();
			
			// Set on the controller so the copy in Update keeps left taps blocked while the clip
			// plays.
			solAnimKontrol.solAnimBitti = false;
			solAnim.clip = solVurdu;
			solAnim.Play();

			while (solAnim.isPlaying) {
				yield return new WaitForSeconds(0);	//	anim bitene kadar bekle
			}
				
			degiskenleriSifirla();

			sagAnimKontrol.sagAnimBitti = true;
			
		}else if(vuran == "sag"){
			
			StartCoroutine("tepkiSesi", PlayerPrefs.GetString ("solSecim"));
			sagAnim.Stop();
			
			sagAnimKontrol.sagAnimBitti = false;
			sagAnim.clip = sagVurdu;
			sagAnim.Play();
			
			while (sagAnim.isPlaying) {
				yield return new WaitForSeconds(0);
			}

			degiskenleriSifirla();
			solAnimKontrol.solAnimBitti = true;
		}

		// Only one score rises per hit, so at most one side can reach 10 here.
		if (solSkor >= 10) {
			
			StartCoroutine ("gameOver", "sol");

			GameObject.Find ("reklamGO").GetComponent<ReklamScript> ().interstitialGosterF ();

		} else if (sagSkor >= 10) {

			StartCoroutine ("gameOver", "sag");

			GameObject.Find ("reklamGO").GetComponent<ReklamScript> ().interstitialGosterF ();
		}

	}

	/// <summary>
	/// Each hand's redness alpha is the opponent's score divided by 10, faded over 1 s; for
	/// example, sagSkor 4 gives the left overlay alpha 0.4, and 10 makes it fully opaque.
	/// </summary>
	public void kizariklikAyarla(){
		solKizariklik.FadeTo((float)sagSkor/10,1,0);
		sagKizariklik.FadeTo((float)solSkor/10,1,0);
	}

	/// <summary>
	/// Puts the attacker's hand (2) and its redness (3) above the defender's (0 and 1) and enables
	/// both buttons. kelepceAyarla starts with a 1 s wait and hides the cuffs if kelepcele is clear
	/// at the time of the call.
	/// </summary>
	public void sahneyiAyarla(){

		if (atakSira == 1) {

			solSR.sortingOrder = 2;
			sagSR.sortingOrder = 0;

			solKSR.sortingOrder = 3;
			sagKSR.sortingOrder = 1;
			
			sagSS.SetActive(false);
			solSS.SetActive(true);
		}else if(atakSira == 2) {

			solSR.sortingOrder = 0;
			sagSR.sortingOrder = 2;

			solKSR.sortingOrder = 1;
			sagKSR.sortingOrder = 3;
			
			sagSS.SetActive(true);
			solSS.SetActive(false);
		}

		sagBtn.GetComponent<Button>().interactable = true;
		solBtn.GetComponent<Button>().interactable = true;

		StartCoroutine("kelepceAyarla",1f);
	}

	/// <summary>
	/// Started with each swing. It plays the miss sound right away, and after 0.5 s passes the
	/// attack on if vuruldu is still false; in both cases it then refreshes the score texts and the
	/// scene.
	/// </summary>
	IEnumerator vuramayisKontrol(){
		if (atakYapildi && !vuramayisKontrolEdildi) {			//vuramayis kontrolu yapmamışsak yapacağız
			
			// Set first, so a second swing in the same round skips the whole check.
			vuramayisKontrolEdildi = true;

			if(atakSira == 1 && !vuruldu){
				solAS.clip = kacirmaSesi;
				solAS.Play();
			}else if(atakSira == 2 && !vuruldu){
				sagAS.clip = kacirmaSesi;
				sagAS.Play();
			}

			
			yield return new WaitForSeconds(0.5f);

			if (atakSira == 1) {

				if (!vuruldu) {
					atakSiraDegistir();		//	sol vurdu fakat kacmaSayisi artmadı
				}
				
			}else if(atakSira == 2){

				if (!vuruldu) {
				 	atakSiraDegistir();	//	sağ vurdu fakat kacmaSayisi artmadı
				}

			}
			txtGuncelle();
			sahneyiAyarla();
		}
				
	}

	/// <summary>
	/// Clears the round's state: hazir returns through hazirOl, the dodge marks are emptied and the
	/// cuffs are hidden after 1 s. It runs on each change of attacker and after each hit clip.
	/// </summary>
	private void degiskenleriSifirla(){

		StartCoroutine(hazirOl());

		atakYapildi = false;
		vuruldu = false;
		vuramayisKontrolEdildi = false;
		saldiranTikladi = false;
		savunanTikladi = false;

		kacirmaSayisi = 0;
		StartCoroutine ("kacmaSayiGoster", 0f);

		kelepcele = false;
		kelepcelendi = false;
		StartCoroutine ("kelepceAyarla", 1f);
		oklariAyarla ();
	}

	private void txtGuncelle(){
		solSkorTxt.text = solSkor.ToString();
		sagSkorTxt.text = sagSkor.ToString();
	}

	void Update ()	//pc desteği için eklenen key - tuş ataması
	{
		if (Input.GetKeyDown (KeyCode.Q)) {
			solTik();	
		}
		if (Input.GetKeyDown (KeyCode.P)) {
			sagTik();
		}

		// These copies run every frame, so any local write to solAnimBitti or sagAnimBitti lasts
		// only until the next Update.
		if (solAnimKontrol.solAnimBitti) {
			solAnimBitti = true;
		}else{
			solAnimBitti = false;
		}

		if (sagAnimKontrol.sagAnimBitti) {
			sagAnimBitti = true;
		}else{
			sagAnimBitti = false;
		}

	}


	/// <summary>
	/// Ends the match by blocking taps, hiding both panels and throwing both hands off screen.
	/// winnerObj is attached to the losing hand, which swings back in after 0.7 s, and the losing
	/// side's finish object appears 1 s later. Two seconds after that, timeScale 0 freezes the
	/// scene until Awake resets it on reload.
	/// </summary>
	public IEnumerator gameOver(string winner = ""){
		gameOverOldu = true;
		solPanel.SetActive (false);
		sagPanel.SetActive (false);
		solEl.MoveTo (new Vector3 (-30, 0, 0), 1, 0, easeType:EaseType.spring);
		sagEl.MoveTo (new Vector3 (30, 0, 0), 1, 0, easeType:EaseType.spring);
		winnerObj.FadeTo (1, 0, 1);
		if (winner == "sol") {
			winnerObj.MoveTo (new Vector3 (21.1f, 0.61f, 0), 0, 1, easeType:EaseType.easeOutCirc);
			winnerObj.transform.SetParent (sagEl.transform);
			if (PlayerPrefs.GetString ("sagSecim") == "kiz") {
			}else if(PlayerPrefs.GetString ("sagSecim") == "erkek"){
			}
			sagEl.RotateTo (new Vector3 (0, 0, 0), 0, 0.7f);
			sagEl.MoveTo(new Vector3(14.3f,0,0),2,0.7f,easeType:EaseType.spring);
			yield return new WaitForSeconds(1);
			sagFinish.SetActive (true);
		}else if(winner == "sag"){
			winnerObj.MoveTo (new Vector3 (-21.1f, 0.61f, 0), 0, 1, easeType:EaseType.easeOutCirc);
			winnerObj.transform.SetParent (solEl.transform);
			if (PlayerPrefs.GetString ("solSecim") == "kiz") {
			}else if(PlayerPrefs.GetString ("solSecim") == "erkek"){
			}
			solEl.RotateTo (new Vector3 (0, 180, 0), 0, 0.7f);
			solEl.MoveTo(new Vector3(-14.3f,0,0),2,0.7f,easeType:EaseType.spring);
			yield return new WaitForSeconds(1);
			solFinish.SetActive (true);
		}
		yield return new WaitForSeconds (2);
		Time.timeScale = 0;
	}
}
