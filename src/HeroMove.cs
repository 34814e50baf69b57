/*
 * Runs the player character for one dig. Start turns the MainSc upgrade levels into the maximum of
 * live, the digging speed and dopdamage, and moves the camera to suit the screen's aspect ratio.
 * startuem begins a run, and then, while gameda is true and the game is not paused, Update drains
 * live, moves the hero sideways from keys or the static levoda/pravoda flags, sets the fall speed
 * and uses grenades, dynamite or RadPower. When live runs out it saves stock to PlayerPrefs and
 * opens the buy menu. Past depth 255 an ending plays, shows a summary and wipes PlayerPrefs.
 * Coroutines end the timed drill, radiation and ending steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using AppodealAds.Unity.Api;

public class HeroMove : MonoBehaviour
{

	public Transform trigger;
	public GameObject UIManagerObj;
	public Transform objt; //сам бур
	public Transform bomba; //мини-бомба
	public Transform glavniy; //тело героя
	public Transform starttxt; //текст старт
	
	/// <summary>
	/// Vertical velocity written to the rigidbody every Update: -3 while the collider is a trigger,
	/// -13 during a bomb bounce, otherwise the current fall speed minus 0.1.
	/// </summary>
	float grav; // гравитация
	private int speed = 3; //скорость

	public AudioClip snd2s; //звук выброса
	public int chet; //счетчик
	public Transform polosa; //полоска респсостояния
	
	public GUIText kislorod; //числовое значение респсостояния
	public bool gameda; //можно ли двигаться и стучать
	
	public AudioClip snd4s; //звук смерти
	public AudioClip snd8s; //звук начало
	public AudioClip snd9s; //звук окончания
	public AudioClip babahs; //финальный звук падения
	public AudioClip fotos; //звук фоточки
	public AudioClip kriks; //звук поднятия прокладки
	public AudioClip fireds;
	public AudioClip nonos;
	public AudioClip hlops;
	public AudioClip sndBom2; //2ой бомб



	public GameObject her;

	float tx; //коорд Х
	float ty; //коорд Y


	public Transform drill; //обьект сверла
	public Transform kirka; // киркло
	public GameObject buymenu;

	/// <summary>
	/// Number of Update frames left in which grav is forced to -13; Granata sets it to rad*2 (20
	/// for a grenade, 40 for dynamite) and Update lowers it by one each frame.
	/// </summary>
	int gravsw; //для отскока от взрыва
	
	/// <summary>
	/// Static; setSpeedAnim sets it to 0, 20, 50 or 75 by pickaxe level, and RadOn raises it to 300
	/// while radiat lasts.
	/// </summary>
	public static int dopdamage; //доп урон от прокачки кирки и пики
	public Transform expBomba; //взрыв бомб
	public static bool radiat;
	public GameObject musobj;
	public Transform radeffect;
	
	/// <summary>
	/// The bar's starting centre x and full width; Update scales the width by live/maxlive and
	/// moves the centre so the left edge stays fixed.
	/// </summary>
	float start_x_polos, start_width_polos;
	
	public Transform chrev; //объект, инстанциируемый под конец
	
	public static int chrevint;//для обьекта внизу
	
	Vector3 movement;
	
	Rigidbody Rigibod;
	/// <summary>
	/// Static, so it keeps its value between scene loads; startuem only starts a run while live
	/// equals maxlive.
	/// </summary>
	public static float live = 100;
	public static float maxlive = 70; //максимальное жизнь. Обновляется во время игры, в конце просто помогает быстрее посчитать её уменьшение.
	
	BoxCollider SamBoxCollider;
	float BoxRandomInt;
	
	
	

	
	
	public Camera NashaCamera; //ALL коллер должен быть между объектами задников и героя
	public Animation animCam;
	
	
	public static bool levoda; //скомандован ли налево
	public static bool pravoda; //скомандован ли направо
	
	
	public int stolanim; // чтобы не крутился
	
	public Animation animArround; //разворот героя в конце
	public GameObject verhMenu;
	
	public GameObject fotoPanel;
	public GameObject nextPanel; //позиция на центр
	public Animation fotoAnim;
	
	public AudioSource gammus;
	
	public GameObject StartClickPanel;
	
	

	//для окраски при смерти
	public static int herofire;
	public Material heromat;
	public float heromatint;
	
	public Text endtext1; //конечное сообщение
	/// <summary>
	/// Items used in this run (grenades, dynamite, RadPower); on death and at the ending they are
	/// added to the totals in PlayerPrefs.
	/// </summary>
	private int endint1, endint2, endint3; //конечные данные о расходных
	private string ratiostr;
	public Transform ObjCam;
	public bool raspoznan_ratio;
	
	public GameObject pauseObj;
	public GameObject timeBtn;
	
	public GameObject kladGO;
	
	public Text ironDopText;
	public Text zolotoDopText;
	public Text crystDopText;
	public Text uranDopText;
	
	public int timerAd; //для объявы рекламы
	public Text testText; //объявы рекламы
	public int timerAdTest;
	


	/// <summary>
	/// Once depth reaches 280 in the ending, this value is copied into CubeMove.vis.
	/// </summary>
	public float endVis = -1; //для уточнения, какие номера должны быть видны в конце. (видны должны быть только изображния с счастливым героем)
	//если в конце впадаем в коллидер проверки, то отключаем установленную переменную endVis случайно
	private int predel; //предел рекламы
	void Start()
	{		
			chrevint=0;
			Debug.Log("HeroMove start");
			kladGO.SetActive(false);
			
			Vector2 vac;
			// The returned vector is formatted as "x:y" so that SetForRatio can match it against
			// its fixed cases.
			vac=AspectRatio.GetAspectRatio(Screen.width, Screen.height);
			ratiostr=vac.x.ToString()+":"+vac.y.ToString();
			SetForRatio();
			// When no case matched, the camera is forced to a 5:3 aspect instead of being moved.
			if (!raspoznan_ratio)
			{
				NashaCamera.aspect=5F/3F;

			}
			
			endint1=0;
			endint2=0;
			endint3=0;
			herofire=0;
			heromatint=1;
			// Undoes the darkening that FixedUpdate applies when herofire is 1; herofire itself is
			// reset just above.
			heromat.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			// Clears any pause left by Pause, which sets timeScale to 0.
			Time.timeScale=1;
			Global.paused=false;
			stolanim=0;
			animCam=NashaCamera.gameObject.GetComponent<Animation>();
			
			SamBoxCollider = gameObject.GetComponent<Collider>() as BoxCollider;
			Rigibod=GetComponent<Rigidbody>();
			start_x_polos=polosa.transform.position.x;
			start_width_polos=polosa.transform.localScale.x;
			radiat=false;
			
			musobj=GameObject.Find("GameMusic"); //ищем объект музыки
			
			gammus = musobj.GetComponent<AudioSource>();
			if (Global.zvukda) {
				AudioSource.PlayClipAtPoint(snd8s, transform.position);
			}
			
			// Music plays at 0.08 volume when enabled and is muted otherwise; Pause and SetMusic
			// use the same levels.
			if (Global.musicda == false) {
				gammus.volume = 0.0f;
			}
			if (Global.musicda == true)
			{
				gammus.volume = 0.08f;
			}
			setSpeedAnim();
			
				// Breathing upgrade levels 0 to 3 give maxlive 100, 150, 250 or 350; any other
				// value keeps maxlive's previous static value (70 at first load).
				if (MainSc._upkis == 0)
				{
					maxlive = 100;
				}
				if (MainSc._upkis == 1)
				{
					maxlive = 150;
				}
				if (MainSc._upkis == 2)
				{
					maxlive = 250;
				}
				if (MainSc._upkis == 3)
				{
					maxlive = 350;
				}
			live=maxlive;
			kislorod.text=maxlive+"";
			
			
			

	}
	
	
	/// <summary>
	/// Moves ObjCam along z for each known ratio, for example -10.2 for 4:3 and -7.8 for 16:9, and
	/// sets raspoznan_ratio only on a match.
	/// </summary>
	private void SetForRatio() {
		switch(ratiostr) {
			case "3:2": ObjCam.position = new Vector3(ObjCam.position.x,ObjCam.position.y,-9.1F); raspoznan_ratio=true; break;
			case "5:3": ObjCam.position = new Vector3(ObjCam.position.x,ObjCam.position.y,-8.3F); raspoznan_ratio=true;break;
			case "16:9": ObjCam.position = new Vector3(ObjCam.position.x,ObjCam.position.y,-7.8F); raspoznan_ratio=true;break;
			case "4:3": ObjCam.position = new Vector3(ObjCam.position.x,ObjCam.position.y,-10.2F); raspoznan_ratio=true;break;
			case "99:58": ObjCam.position = new Vector3(ObjCam.position.x,ObjCam.position.y,-8.1F); raspoznan_ratio=true;break;
			case "8:5": ObjCam.position = new Vector3(ObjCam.position.x,ObjCam.position.y,-8.6F); raspoznan_ratio=true;break;
		}
    }
	
	private void SetMusic() {
		if (Global.musicda == false) {
			gammus.volume = 0.0f;
		}
		if (Global.musicda == true) {
			gammus.volume = 0.08f;
		}
	}
	
	
	
	private void OffMusic() {
		gammus.volume = 0.0f;
	}



	
	
	/// <summary>
	/// Copies the four MainSc resource counts into their labels, as the death branch of Update
	/// does.
	/// </summary>
	public void updResPan() {
		ironDopText.text=MainSc.ironint+"";
		zolotoDopText.text=MainSc.zlatoint+"";
		crystDopText.text=MainSc.crystint+"";
		uranDopText.text=MainSc.uranint+"";
	}

	/// <summary>
	/// Pickaxe levels 0 to 3 give a dig animation speed of 1.0, 1.2, 1.4 or 1.6 and dopdamage of 0,
	/// 20, 50 or 75; RadOff calls this to restore the values after the RadPower boost.
	/// </summary>
	void setSpeedAnim(){
		if (MainSc._upkirka == 0){
			her.GetComponent<Animation>()["anim1"].speed = 1.0f;
			her.GetComponent<Animation>()["anim2"].speed = 1.0f;
			dopdamage=0;
		}
		if (MainSc._upkirka == 1){
			her.GetComponent<Animation>()["anim1"].speed = 1.2f;
			her.GetComponent<Animation>()["anim2"].speed = 1.2f;
			dopdamage=20;
		}
		if (MainSc._upkirka == 2){
			her.GetComponent<Animation>()["anim1"].speed = 1.4f;
			her.GetComponent<Animation>()["anim2"].speed = 1.4f;
			dopdamage=50;
		}
		if (MainSc._upkirka == 3){
			her.GetComponent<Animation>()["anim1"].speed = 1.6f;
			her.GetComponent<Animation>()["anim2"].speed = 1.6f;
			dopdamage=75;
		}
		
	}
	
	
	/// <summary>
	/// rad picks the item: 10 uses a grenade and 20 uses dynamite. It needs gameda, depth below
	/// 210, stock above zero and objt inactive. It reshapes, tags and shows bomba, shakes the
	/// camera, spawns the blast and starts the bounce through gravsw. At depth 210 or more it only
	/// plays the refusal sound.
	/// </summary>
	void Granata(int rad) {
			if ((gameda) && (MainSc.glub<210)) {
				if ((rad==10)&&(MainSc.grenint>0)&&(objt.gameObject.activeSelf==false)) { //сверло откл
					bomba.transform.localScale= new Vector3(12,6,-2);
					bomba.transform.localPosition=new Vector3(0,-1,0);
					bomba.transform.tag="bomba1";
					
					
						//устанавливаем анимку камеры
						animCam.Play("animCam1");
						//сделать спец эффект взрыва.
						Instantiate(expBomba, bomba.transform.position, transform.rotation);
						if (Global.zvukda) {
							AudioSource.PlayClipAtPoint(snd2s, transform.position);
						}
						bomba.gameObject.SetActive(true);
						gravsw=rad*2;
						MainSc.grenint=MainSc.grenint-1;
						endint1=endint1+1;
						return;
					
					
				}
				if ((rad==20)&&(MainSc.grenint2>0)&&(objt.gameObject.activeSelf==false)) { //сверло откл
					bomba.transform.localScale= new Vector3(10,rad,1);
					bomba.transform.localPosition=new Vector3(0,-4,0);
					bomba.transform.tag="bomba2";
					
						animCam.Play("animCam2");
						//сделать спец эффект взрыва.
						
						Instantiate(expBomba, bomba.transform.position, transform.rotation);
						if (Global.zvukda) {
							AudioSource.PlayClipAtPoint(sndBom2, transform.position);
						}
						bomba.gameObject.SetActive(true);
						gravsw=rad*2;
						MainSc.grenint2=MainSc.grenint2-1;
						endint2=endint2+1;
					
				}
				
			}
			else {
				if ((MainSc.glub>=210 )&& (Global.zvukda == true)) {
					AudioSource.PlayClipAtPoint(nonos, transform.position);
				}
			}
			
		
		
	}
	
	
	/// <summary>
	/// Works only with the drill off, no boost already active and at least one tablet. It doubles
	/// speed to 6, sets the animation speed to 6 and dopdamage to 300, and StopRad ends it after 10
	/// seconds.
	/// </summary>
	void RadOn() {
			if (drill.gameObject.activeSelf==false) { //если инструмент не стоит
					if ((radiat==false)&&(MainSc.radint>0)) {
						speed=6;
						her.GetComponent<Animation>()["anim1"].speed = 6.0f;
						her.GetComponent<Animation>()["anim2"].speed = 6.0f;
						dopdamage = 300;
						radeffect.gameObject.SetActive(true);
						radiat=true;
						MainSc.radint=MainSc.radint-1;
						StartCoroutine(StopRad(10.0f));
						
						endint3=endint3+1;
					}
			}
		
		
	}
	
	
	/// <summary>
	/// Also called on death, so a boost never lasts into the next run.
	/// </summary>
	void RadOff() {
		speed=3;
		setSpeedAnim();
		radeffect.gameObject.SetActive(false);
		radiat=false;
	}
	
	
	
	
	
	/// <summary>
	/// Runs every frame, even outside play. The pitch climbs 0.01 per frame to 1.5 while radiat is
	/// true (50 frames from 1.0) and falls back to 1.0 afterwards.
	/// </summary>
	void musicRad() {
		if ((radiat==true)&&(musobj.GetComponent<AudioSource>().pitch<1.5f)) {
			musobj.GetComponent<AudioSource>().pitch=musobj.GetComponent<AudioSource>().pitch+0.01f;
		} else if ((radiat==false)&&(musobj.GetComponent<AudioSource>().pitch>1.0f)) {
			musobj.GetComponent<AudioSource>().pitch=musobj.GetComponent<AudioSource>().pitch-0.01f;
		}
	}
	
	
	
	/// <summary>
	/// Turning the collider into a trigger lets the hero pass through blocks, and Update then uses
	/// a fixed fall speed of -3. Drill levels 1 to 3 set speed to 5, 6 or 7; level 0 leaves it
	/// unchanged.
	/// </summary>
	void DrillOn()
	{
		
		drill.gameObject.SetActive(true);
		kirka.gameObject.SetActive(false);
		objt.gameObject.SetActive(true);
		gameObject.GetComponent<Collider>().isTrigger = true;
		if (MainSc._updrill == 1)
					{
						speed = 5;
					}
					if (MainSc._updrill == 2)
					{
						speed = 6;
					}
					if (MainSc._updrill == 3)
					{
						speed = 7;
					}
		gameObject.GetComponent<AudioSource>().Play ();
	}
	
	
	
	/// <summary>
	/// Runs 4 seconds after the final landing. It adds this run's item counts to the saved totals,
	/// builds the summary in the language Global.teklang selects (1 Russian, 2 English, 3 German),
	/// and only then wipes all PlayerPrefs, so the text is built before the data is lost.
	/// </summary>
	void NextFunc() {
		nextPanel.GetComponent<Animation>().Play("next_anim");
		fotoPanel.SetActive(true);
		fotoAnim.Play("fotoAnim");
		nextPanel.SetActive(true);
		NashaCamera.gameObject.SendMessage("GetScreenShot");
		if (Global.zvukda) {
			AudioSource.PlayClipAtPoint(fotos, transform.position);
			AudioSource.PlayClipAtPoint(hlops, transform.position);
		}
		
		//сохраняем текст для конца
		PlayerPrefs.SetInt("prefend1",PlayerPrefs.GetInt("prefend1")+endint1);
		PlayerPrefs.SetInt("prefend2",PlayerPrefs.GetInt("prefend2")+endint2);
		PlayerPrefs.SetInt("prefend3",PlayerPrefs.GetInt("prefend3")+endint3);
		PlayerPrefs.Save();
		if (Global.teklang == 1)
		{
		endtext1.text="Нашему герою понадобилось:\n"+PlayerPrefs.GetInt("daypref").ToString()+" дней, "+PlayerPrefs.GetInt("prefend1")+" гранат, "+PlayerPrefs.GetInt("prefend2")+" динамита и "+PlayerPrefs.GetInt("prefend3")+" таблеток RadPower.";
		}
		else if (Global.teklang==2)
		{
			endtext1.text="Our hero took:\n"+PlayerPrefs.GetInt("daypref").ToString()+" days, "+PlayerPrefs.GetInt("prefend1")+" grenades, "+PlayerPrefs.GetInt("prefend2")+" dynamite and "+PlayerPrefs.GetInt("prefend3")+" tablets RadPower.";
		}
		else if (Global.teklang==3)
		{
			endtext1.text="Unser Held nahm:\n"+PlayerPrefs.GetInt("daypref").ToString()+" Tage, "+PlayerPrefs.GetInt("prefend1")+" Granaten, "+PlayerPrefs.GetInt("prefend2")+" Dynamit und "+PlayerPrefs.GetInt("prefend3")+" Tabletten RadPower.";
		}
		PlayerPrefs.DeleteAll();
	}
	
	

	
	/// <summary>
	/// Reverses DrillOn: a solid collider brings back the bounce and fall logic, and speed returns
	/// to 3.
	/// </summary>
	void DrillOff()
	{
		objt.gameObject.SetActive(false);
		drill.gameObject.SetActive(false);
		kirka.gameObject.SetActive(true);
		gameObject.GetComponent<Collider>().isTrigger = false;
		speed = 3;
		gameObject.GetComponent<AudioSource>().Stop ();
	}
	
	
	
	
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so these timers stop while Pause holds timeScale at 0.
	/// </summary>
	IEnumerator NextCor(float time)
	{
		yield return new WaitForSeconds(time);
		NextFunc();
	}
	IEnumerator StopRad(float time) {
		yield return new WaitForSeconds(time);
		RadOff();
	}
	
	IEnumerator StopDrill(float time)
	{
		yield return new WaitForSeconds(time);
		DrillOff();
	}
	IEnumerator gravit(float time)
	{
		yield return new WaitForSeconds(time);
	}
    
	
    /// <summary>
    /// Switches state based on timeScale. Pausing mutes the hero's own AudioSource and lowers the
    /// music to 0.03; resuming restores 0.8 and 0.08, with music changed only when it is enabled.
    /// </summary>
    public void Pause()
    {
		if (Time.timeScale == 0.0)
		{
			Time.timeScale = 1.0f;
            Global.paused = false;
			gameObject.GetComponent<AudioSource>().volume=0.8f;
			 if (Global.musicda == true) {
				gammus.volume=0.08f; 
			}
		
		}
		else
		{
			Time.timeScale = 0.0f;
            Global.paused = true;
			gameObject.GetComponent<AudioSource>().volume=0.0f;
			if (Global.musicda == true) {
				gammus.volume=0.03f; 
			}
		}
    }
    
	/// <summary>
	/// Starts only when not already playing, with live full and the game not paused. Drill levels 1
	/// to 3 begin with the drill running for 8, 12 or 16 seconds; level 0 begins with the pickaxe.
	/// </summary>
	public void startuem()
	{
		if ((gameda == false) && (live == maxlive) && (!Global.paused))
		{
			StartClickPanel.SetActive(false);
			gameda = true;
			if (MainSc._updrill == 1)
			{
				DrillOn();
				her.GetComponent<Animation>().Play("anim1");
				StartCoroutine(StopDrill(8)); //таймер до окончания работы бура
			}
			if (MainSc._updrill == 2)
			{
				DrillOn();
				her.GetComponent<Animation>().Play("anim1");
				StartCoroutine(StopDrill(12)); //таймер до окончания работы бура
				
			}
			if (MainSc._updrill == 3)
			{
				DrillOn();
				her.GetComponent<Animation>().Play("anim1");
				StartCoroutine(StopDrill(16)); //таймер до окончания работы бура
			}
			chet = 0;
			starttxt.gameObject.SetActive(false);
		}
	}
	
	void Update() 
	{
		
		
			// The button shows only while depth is strictly between 120 and 122.
			if ((MainSc.glub > 120) && (MainSc.glub < 122) && (timeBtn.activeSelf == false))
			{
				timeBtn.SetActive(true);
			}
			if (Input.GetKeyDown("h")) {
				heromat.color = new Color(0.1f, 0.1f, 0.1f, 1.0f);
			}
			musicRad(); //эффекты под воздействием радиации
				if ((gameda == true) && (Global.paused == false))
				{
					
					
					//анимируем тело героя
					if ((her.GetComponent<Animation>()["anim1"].time == 0)&&(tx==0)&&(kirka.gameObject.activeSelf==true))
					{
						her.GetComponent<Animation>().Play("anim1");
						chet = 2;
					}
					if ((her.GetComponent<Animation>()["anim2"].time == 0) && (tx != 0)&&(kirka.gameObject.activeSelf==true))
					{
						her.GetComponent<Animation>().Play("anim2");
						chet = 2;
					}
					
					//отнимаем кислород
					if (live >= 0 && gameda)
					{
						if (predel == 0) {
							live = live - 3.5f * Time.deltaTime;
						}
					}
					else
					{
						live = 0;
						// Death: saves the next day number, the item totals and all stock, shows
						// the buy menu and sets gameda to false, so this branch runs once per run.
						PlayerPrefs.SetInt("daypref", MainSc.dayint + 1);
						PlayerPrefs.SetInt("prefend1",PlayerPrefs.GetInt("prefend1")+endint1);
						PlayerPrefs.SetInt("prefend2",PlayerPrefs.GetInt("prefend2")+endint2);
						PlayerPrefs.SetInt("prefend3",PlayerPrefs.GetInt("prefend3")+endint3);
						PlayerPrefs.SetInt("grenpref", MainSc.grenint);
						PlayerPrefs.SetInt("grenpref2",MainSc.grenint2);
						PlayerPrefs.SetInt("radpref", MainSc.radint);
						PlayerPrefs.SetInt("ironpref", MainSc.ironint);
						PlayerPrefs.SetInt("zlatopref", MainSc.zlatoint);
						PlayerPrefs.SetInt("crystpref", MainSc.crystint);
						PlayerPrefs.SetInt("uranpref", MainSc.uranint);
						PlayerPrefs.Save();
						if (Global.zvukda) {
							AudioSource.PlayClipAtPoint(snd4s, transform.position);
							if (herofire==1) {
								AudioSource.PlayClipAtPoint(fireds, transform.position);
							}
						}
						RadOff();
						
						StartClickPanel.SetActive(true);
						buymenu.SetActive(true);
						
						
						ironDopText.text=MainSc.ironint+"";
						zolotoDopText.text=MainSc.zlatoint+"";
						crystDopText.text=MainSc.crystint+"";
						uranDopText.text=MainSc.uranint+"";
						
						
						timeBtn.SetActive(false);
						
						if (Global.showads) {
							// Global.adsint counts deaths across runs; every tenth one resets it
							// to 0 and shows an ad.
							Global.adsint=Global.adsint+1;
							if (Global.adsint>=10) {
								Global.adsint=0;
								Appodeal.show(128); //показ рекламы
							}
						}
						if (Global.zvukda) {
							AudioSource.PlayClipAtPoint(snd9s, transform.position);
						}
						buymenu.GetComponent<Animation>().Play("bypanel");
						UIManagerObj.gameObject.SendMessage("buyMenUpdate");
						gameda = false;
						
						// A drill still running at death is turned off here so that the next run
						// starts solid, at speed 3.
						if (objt.gameObject.activeSelf==true) {
							objt.gameObject.SetActive(false);
							gameObject.GetComponent<Collider>().isTrigger = false;
							speed = 3;
						}
						
						
					}
		
					//обновляем размер полоски здоровья
					polosa.transform.localScale = new Vector2(start_width_polos * (live / maxlive), polosa.transform.localScale.y);
					// Example: width 2, live 50, maxlive 100 gives scale 1, and the centre moves
					// left by (2-1)/2 = 0.5, which keeps the left edge in place.
					polosa.transform.position = new Vector3(start_x_polos - (start_width_polos - polosa.transform.localScale.x) / 2, polosa.transform.position.y, polosa.transform.position.z);
			
					//показываем циферки
					kislorod.text = string.Format("{0:F0}", live);
					
					// glavniy is activated once the current swing passes 0.4 s (anim1) or 0.3 s
					// (anim2).
					if (chet >= 2)
					{
						if (her.GetComponent<Animation>()["anim1"].time >= 0.4)
						{
							glavniy.gameObject.SetActive(true);
							chet = 0;
						}
						if (her.GetComponent<Animation>()["anim2"].time >= 0.3)
						{
							glavniy.gameObject.SetActive(true);
							chet = 0;
						}
					}
					
					
					float x = 0;
					// Default trigger offset is half a unit below the hero; sideways input below
					// moves it to the side.
					tx = 0;
					ty = -0.5f;
			
					//для отскока
					if (gameObject.GetComponent<Collider>().isTrigger == true)
					{
						grav = -3;
					}
					else
					{
						if (gravsw == 0)
						{
							// Adds 0.1 of downward speed per frame to whatever the rigidbody
							// already has.
							grav = Rigibod.velocity.y - 0.1f;
						}
						if (gravsw > 0)
						{
							grav = -13;
							gravsw -= 1;
						}
					}
					
					//появление надписи в конце (в 275)
					if ((MainSc.glub>220)&&(MainSc.glub<255)&&(chrevint<4))
					{
						// Spawns chrev exactly four times between depths 220 and 255: two at x =
						// -8, then two at x = 8, each 0 to 9 units below the hero.
						if ((chrevint==0)||(chrevint==1))
						{
							Instantiate(chrev, new Vector3(-8, transform.position.y-Random.Range(0,10), 0), Quaternion.identity);
						} else if((chrevint==2)||(chrevint==3))
						{
							Instantiate(chrev, new Vector3(8, transform.position.y-Random.Range(0,10), 0), Quaternion.identity);
						}
						chrevint++;
					}
					
					
					//КОНЕЦ
					if (MainSc.glub>255)
					{
						// The first ending frame hides the menus, shows kladGO and sets predel, so
						// this block runs once.
						if (predel == 0) {
							animArround.Play("animArround");
							verhMenu.SetActive(false);
							pauseObj.SetActive(false);
							timeBtn.SetActive(false);
							predel=1;
							kladGO.SetActive(true);
							if (Global.zvukda) {
								AudioSource.PlayClipAtPoint(kriks, transform.position);
							}
						}
							// Caps the ending fall at 11 units per second.
							if (grav < -11) {
								grav = -11;
							}
							// The stolanim guard makes the landing fire once: sound, camera
							// animation and NextFunc 4 seconds later.
							if ((transform.position.y <= -286)&&(stolanim == 0))
							{
								//вырубание камеры
								if (Global.zvukda) {
									AudioSource.PlayClipAtPoint(babahs, transform.position);
								}
								animCam.Play("animCam2");
								StartCoroutine(NextCor(4.0f));
								stolanim=1;
								Debug.Log("STOL");
								
								
								
							}
						
							if ((CubeMove.vis != endVis)&&(MainSc.glub >= 280))
							{
								CubeMove.vis=endVis;
							}
							
							
							her.GetComponent<Animation>().Stop();
						
					}//конец
					
					
					
					
					//для всех банок
					
						
							if (Input.GetKeyDown(KeyCode.V)) //таблетка RadPower
							{
								RadOn();
							}
							
							
							if (Input.GetKeyDown(KeyCode.X)) //граната
							{
								Granata(10);
							}
							if (Input.GetKeyDown(KeyCode.C)) //динамит
							{
								Granata(20);
							}
							
							if (Input.GetKeyDown(KeyCode.O)) //сброс
							{
								PlayerPrefs.DeleteAll();
								MainSc.ironint=0;
								MainSc.zlatoint=0;
								MainSc.crystint=0;
								MainSc.uranint=0;
								MainSc.grenint=0;
								MainSc.grenint2=0;
								MainSc.radint=0;
							}
					//конец для всех банок
					
					
					her.transform.eulerAngles = new Vector3(0,180,0);
					
					// Keyboard and on-screen flags add up on their own, so D with pravoda moves at
					// 2*speed, and A with D cancels out.
					if (MainSc.glub >= 1.5)
					{
						if ((Input.GetKey(KeyCode.D))&&(predel == 0))
						{
							x += speed;
							tx = 0.5f;
							ty = 0;
							her.transform.eulerAngles = new Vector3(0,90,0);
						}
					
						if ((Input.GetKey(KeyCode.A))&&(predel == 0))
						{
							x -= speed;
							tx = -0.5f;
							ty = 0;
							her.transform.eulerAngles = new Vector3(0,-90,0);
						}
						
						
						if ((pravoda==true)&&(levoda==false)&&(predel == 0))
						{		
							x += speed;
							tx = 0.5f;
							ty = 0;
							her.transform.eulerAngles = new Vector3(0,90,0);
						}
						if ((levoda==true)&&(pravoda==false)&&(predel == 0))
						{												
							x -= speed;
							tx = -0.5f;
							ty = 0;
							her.transform.eulerAngles = new Vector3(0,-90,0);
						}

					}
					
					// The trigger sits half a unit toward the direction of movement, or below the
					// hero when idle.
					trigger.transform.localPosition = new Vector3(tx, ty, trigger.transform.position.z);
					// Only the vertical velocity is replaced; horizontal motion is applied
					// straight to the transform below.
					Rigibod.velocity = new Vector3(Rigibod.velocity.x , grav, Rigibod.velocity.z);
			
					
					
					
					//установка по X
					transform.position = new Vector3(transform.position.x + x * Time.deltaTime, transform.position.y, transform.position.z);
					
					//установка краев по X
					transform.position = new Vector3(Mathf.Clamp(transform.position.x, -7.25f, 7.25f), transform.position.y, transform.position.z);
					
					// Integer Random.Range leaves out 11, so the collider width changes each frame
					// between 0.9 and 1.0.
					BoxRandomInt = Random.Range(9, 11);
					SamBoxCollider.size = new Vector3(BoxRandomInt/10,1,1);
	
					
					
				}
			
	}
	
	void FixedUpdate() {
		//рекламка
		timerAd=timerAd+1;
		timerAdTest=timerAdTest+1;
		// Counts physics steps; every 50th step shows the first ad once if one is loaded, and
		// pervad = 1 stops further attempts.
		if (timerAd>=50) {
			timerAd=0;
			if ((Global.pervad==0)&&(Appodeal.isLoaded(1))) {
				if (Global.showads) {
					Appodeal.show(1);
				}
				Global.pervad=1;
			}
		}
		// After a fire death the material darkens by 0.1 per physics step, from 1.0 down to about
		// 0.1 in roughly nine steps.
		if ((herofire==1)&&(heromatint>0.1f)) {
			heromatint=heromatint-0.1f;
			heromat.color = new Color(heromatint, heromatint, heromatint, 1.0f);
		}
	}
}
