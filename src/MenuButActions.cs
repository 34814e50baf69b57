/*
 * Handles the main menu's button events: credits, quit confirmation, settings, music and sound
 * toggles, language cycling, the comics sequence and starting the game scene. Settings live in
 * static fields of Global, such as zvukda, musicda, teklang and the localized strings s1 to s33,
 * so changes here reach other code. Start fetches the panels' Animation components, syncs the
 * toggle sprites and labels with Global, then fills every label through SetText. Most handlers end
 * by playing a click clip only when Global.zvukda is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuButActions : MonoBehaviour {
	public GameObject LoadPanel;
	public GameObject menuPanel;
	public Animation animMenu;
	public GameObject settingsPanel;
	public Animation animSettings;
	public GameObject CanvasPanel; //empty panel that hold all elements
	public Animation animCanvas;
	public Animation animComics;
	public Text musText;
	public Text soundtext;
	public Text langText;
	public Sprite zvuk_on;
	public Sprite zvuk_off;
	public Sprite mus_on;
	public Sprite mus_off;
	public Image MusBtnImg;
	public Image SoundBtnImg;
	public Image LangBtnImg;
	public Sprite img_rus;
	public Sprite img_eng;
	public Sprite img_deu;
	public GameObject GlobalObj;
	public Text backText;
	public Text backText2;
	public Text setText;
	public Text playText;
	public Text loadText;
	public Camera MainCam;
	public AudioClip pilim;
	public AudioClip pilim2;
	public Text authText;
	public Text yesBtnText;
	public Text noBtnText;
	public Text sureText;
	public GameObject closePanel;
	public GameObject credPanel;
	public Text artText;
	public Text progText;
	public Text musTextCred;
	public GameObject comicsPanel;
	public GameObject img2;
	public GameObject img3;
	public GameObject img4;
	public Text skipText;
	public Text nextText;
	public Text comt1;
	public Text comt1_2;
	public Text comt1_3;
	public Text comt2;
	public Text comt2_2;
	public Text comt2_3;
	public Text comt5;
	public Text comt6; 
	/// <summary>
	/// Comics page counter. It runs 1 to 4, and any press of Next after page 4 loads the game
	/// scene.
	/// </summary>
	private int comtek = 1; //current comics
	public GameObject recObjSam;

	public void credClick(){
		credPanel.SetActive (true);
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
	}
	public void credBackClick(){
		credPanel.SetActive (false);
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
	}
	public void closeClick(){
		closePanel.SetActive (true);
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
	}
	public void yesBtnClick(){
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
		// Application.Quit ends the built player but does nothing in the editor.
		Application.Quit();
	}
	public void noBtnClick(){
		closePanel.SetActive (false);
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim2, transform.position);//"звук" нажатия конпки
	}
	public void comSkipDown(){  //нажатие skip btn
		LoadPanel.gameObject.SetActive (true);
		// Skipping the comics shows the loading panel and loads scene1 by name, so that scene must
		// be in the build settings.
		SceneManager.LoadScene ("scene1");  // загрузка игровой сцены
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim2, transform.position);//"звук" нажатия конпки
	}
	public void comNextDown(){	// нажатие кнопки дальше (в комиксах)
		// Example: from page 1 three presses reveal img2, img3 and img4, and the fourth loads
		// scene1.
		if(comtek==1){
			comtek=2;
			img2.SetActive (true);
		} else if(comtek==2){
			comtek=3;
			img3.SetActive (true);
		} else if(comtek==3){
			comtek=4;
			img4.SetActive (true);
		} else{
			LoadPanel.gameObject.SetActive (true);
			SceneManager.LoadScene ("scene1");  // загрузка игровой сцены
		}
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim2, transform.position);//"звук" нажатия конпки
	}
	public void startClick(){
		// A saved day of 0 (no save yet) or 1 shows the comics first. The game scene stores day 1
		// on its first run, so the comics keep showing until the day counter moves past 1.
		if (PlayerPrefs.GetInt ("daypref") == 0 || PlayerPrefs.GetInt ("daypref") == 1) {
			comicsPanel.gameObject.SetActive (true);
			animComics.Play ("comicsAnim");
		} else {
			LoadPanel.gameObject.SetActive (true);
			SceneManager.LoadScene ("scene1");  // загрузка игровой сцены
		}
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
	}
	public void settingsClick(){
		settingsPanel.gameObject.SetActive (true);
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
	}
	public void backClick(){
		settingsPanel.gameObject.SetActive (false);
		// The language choice is persisted only here, on leaving settings, not each time langBtn
		// changes it.
		PlayerPrefs.SetInt ("LangID", Global.teklang); //сохраняем язык
		PlayerPrefs.Save ();
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
	}
	public void exitClick(){
		Application.Quit (); //выключения игры
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim, transform.position);	//"звук" нажатия конпки
	}
	public void musBtn(){
		// Flips the music flag and swaps label and sprite to match. The camera is then told to
		// apply it by message, so a component with a SetMusic method must be on the camera's
		// object.
		if (Global.musicda) {
			musText.text = Global.s6;
			MusBtnImg.sprite = mus_off;
			Global.musicda = false;
		} else if (!Global.musicda) {
			musText.text = Global.s5;
			MusBtnImg.sprite = mus_on;
			Global.musicda = true;
		}
		MainCam.SendMessage("SetMusic");
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim2, transform.position);	//"звук" нажатия конпки
	}
	public void soundBtn(){
		// After the flip, the click clip plays only if sound has just been turned on.
		if (Global.zvukda){
			soundtext.text = Global.s6;
			SoundBtnImg.sprite = zvuk_off;
			Global.zvukda = false;
		}else if (!Global.zvukda) {
			soundtext.text = Global.s5;
			SoundBtnImg.sprite = zvuk_on;
			Global.zvukda = true;
		}
		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim2, transform.position);	//"звук" нажатия конпки
	}
	public void langBtn(){		
		//1-rus; 2-eng; 3-deu;
		Global.teklang++; 
		// Cycles 1 to 2 to 3 and back to 1. From 3 the increment gives 4, which wraps to 1, and a
		// stray 0 becomes 1.
		if (Global.teklang > 3)
			Global.teklang = 1;
		
		if (Global.teklang == 1) {
			LangBtnImg.sprite = img_rus;
		} else if (Global.teklang == 2) {
			LangBtnImg.sprite = img_eng;
		} else if (Global.teklang == 3) {
			LangBtnImg.sprite = img_deu;
		}
		SetText ();

		if(Global.zvukda)
			AudioSource.PlayClipAtPoint(pilim2, transform.position);	//"звук" нажатия конпки
	}


	private void SetText(){
		// SendMessage runs synchronously, so UpdLang refreshes Global's strings for the new
		// language before they are copied into the labels below.
		GlobalObj.SendMessage ("UpdLang");
		langText.text = Global.s1;
		backText.text = Global.s2;
		backText2.text = Global.s2;
		setText.text = Global.s3;
		playText.text = Global.s4;
		authText.text = Global.s21;
		yesBtnText.text = Global.s19;
		noBtnText.text = Global.s20;
		sureText.text = Global.s22;
		artText.text = Global.s23;
		progText.text = Global.s24;
		musTextCred.text = Global.s25;
		skipText.text = Global.s26;
		nextText.text = Global.s27;
		comt1.text = Global.s28;
		comt1_2.text = Global.s28_2;
		comt1_3.text = Global.s28_3;
		comt2.text = Global.s29;
		comt2_2.text = Global.s29_2;
		comt2_3.text = Global.s29_3;
		comt5.text = Global.s32;
		comt6.text = Global.s33;
		// Music and sound labels use s5 when on and s6 when off, the same texts musBtn and
		// soundBtn set.
		if (Global.musicda) {
			musText.text = Global.s5;
		} else if (!Global.musicda) {
			musText.text = Global.s6;
		}
		if (Global.zvukda)
			soundtext.text = Global.s5;
		else if (!Global.zvukda)
			soundtext.text = Global.s6;

		loadText.text = Global.s7;
	}

	void Start () {
		// активация необходимых панелей 
		comtek = 1;
		animMenu = menuPanel.GetComponent<Animation>();
		animSettings = settingsPanel.GetComponent<Animation>();
		animCanvas = CanvasPanel.GetComponent<Animation>();
		animComics = comicsPanel.GetComponent<Animation>();

		// If teklang is outside 1 to 3 the language sprite is left as set in the scene.
		if (Global.teklang == 1) {
			LangBtnImg.sprite = img_rus;
		} else if (Global.teklang == 2) {
			LangBtnImg.sprite = img_eng;
		} else if (Global.teklang == 3) {
			LangBtnImg.sprite = img_deu;
		}

		if (Global.musicda) {
			musText.text = Global.s5;
			MusBtnImg.sprite = mus_on;
		} else if (!Global.musicda) {
			musText.text = Global.s6;
			MusBtnImg.sprite = mus_off;
		}
		if (Global.zvukda) {
			soundtext.text = Global.s5;
			SoundBtnImg.sprite = zvuk_on;
		}else if (!Global.zvukda) {
			soundtext.text = Global.s6;
			SoundBtnImg.sprite = zvuk_off;
		}
		SetText ();
	}
	
	void Update () {
	}
}
