/*
 * Holds game-wide static state that any script can read without a reference: sound and music
 * flags, the current language id, the UI and story strings s1 to s40, shop counters, and ad and
 * pause flags. On Awake the language is taken from PlayerPrefs, or picked from the system language
 * and saved when none is stored. UpdLang then fills every string for that language. The object is
 * kept across scene loads, and any extra copy that appears later removes itself, so the static
 * values are set up once per launch and stay shared.
 */
using UnityEngine;

public class Global : MonoBehaviour {
   		
	public static bool zvukda = true;
	public static bool musicda = true;

	/// <summary>
	/// Language id that picks the case in UpdLang: 1 is Russian, 2 is English, 3 is German. Awake
	/// copies it from the "LangID" PlayerPrefs key before UpdLang runs.
	/// </summary>
	public static int teklang = 1;
	/// <summary>
	/// Until UpdLang runs, each string holds its own field name, so any text read before Awake
	/// shows as "s1", "s2" and so on. Because the fields are static, every scene reads the same
	/// translated text.
	/// </summary>
	public static string s1 = "s1";	
	public static string s2 = "s2";	
	public static string s3 = "s3";	
	public static string s4 = "s4";
	public static string s5 = "s5";
	public static string s6 = "s6";
	public static string s7 = "s7";
	public static string s8 = "s8";
	public static string s9 = "s9";
	public static string s10 = "s10";
	public static string s11 = "s11";
	public static string s12 = "s12";
	public static string s13 = "s13";
	public static string s14 = "s14";
	public static string s15 = "s15";
	public static string s16 = "s16";
	public static string s17 = "s17";
	public static string s18 = "s18";
	public static string s19 = "s19";
	public static string s20 = "s20";
	public static string s21 = "s21";
	public static string s22 = "s22";	
	public static string s23 = "s23";
	public static string s24 = "s24";
	public static string s25 = "s25";
	public static string s26 = "s26";
	public static string s27 = "s27";
	public static string s28 = "s28";
	/// <summary>
	/// The _2 and _3 strings are further lines that follow s28 and s29 in each language case.
	/// </summary>
	public static string s28_2 = "s28_2";
	public static string s28_3 = "s28_3";
	public static string s29 = "s29";
	public static string s29_2 = "s29_2";
	public static string s29_3 = "s29_3";
	public static string s30 = "s30";
	public static string s31 = "s31";
	public static string s32 = "s32";
	public static string s33 = "s33";
	public static string s34 = "s34";
	public static string s35 = "s35";
	public static string s36 = "s36";
	public static string s37 = "s37";
	public static string s38 = "s38";
	public static string s39 = "s39";
	public static string s40 = "s40";

    public static int initint = 0;

	public static int pervad = 0;

	public static string buildtxt = "web"; 


	#region Shop 
	/// <summary>
	/// Shop counters that start at zero; nothing in this class changes them.
	/// </summary>
	public static int get_scoreint = 0;
	public static int get_zlatoint = 0;
	public static int get_enint = 0;
	public static int get_dopint = 0;



	#endregion 


	public static bool showads = true;


	public static bool paused;

    public static int adsint;


    /// <summary>
    /// Overwrites the strings for the current teklang, and each of the three cases assigns every
    /// one of them. There is no default case, so any other teklang value leaves the strings as they
    /// were. For example, teklang 2 sets s4 to "Start game" and s36 to "Depth".
    /// </summary>
    void UpdLang()
	{
        switch (teklang)
		{
		#region RUS
		case 1:
			s1="Русский"; //1
			s2="Назад"; //2
			s3="Настройки"; //3
			s4="Начать игру"; //4

			s5="Вкл"; //5
			s6="Выкл"; //6
			s7="Загрузка..."; //7
			s8="Нажмите для старта!"; //8

			s9 = "Кирка"; //9
			s10 = "Кислород"; //10
			s11 = "Бур"; //11
			s12 = "Граната"; //12
			s13 = "Динамит"; //13

			s14 = "КОПАТЬ СНОВА"; //14
			s15 = "улучшить"; //15
			s16 = "купить"; //16

			s17 = "Выйти";
			s18 = "Действительно выйти в главное меню?";
			s19 = "Да";
			s20 = "Нет";

			s21 = "Создатели";
			s22 = "Вы действительно хотите выйти из игры?";

			s23 = "Графика и дизайн";
			s24 = "Программирование";
			s25 = "Музыка";
			s26 = "Пропустить";

			s27 = "Нажмите для продолжения";
			s28 = "Педро! Педрооо!";
			s28_2 = "Бегу, бегу!";
			s28_3 = "Сядь и послушай!";
			s29 = "Я должен рассказать тебе одну тайну, возьми это.";
			s29_2 = "Что это такое, дедушка Пекос?";
			s29_3 = "Это карта, на которой отмечено, где закопан клад. Он очень глубоко, тебе придётся поработать.";
			s30 = "Профессор, я здесь! Что случилось?";
			s31 = "Иван, компьютер показывает вибрации на Луне, на глубине несколько сотен метров. Надевай костюм, лети на Луну и выясни что это такое!";

			s32 = "Алло! Безумный Копатель!? Привет! Приезжай на ферму, будем искать клад!";
			s33 = "Привет! Скоро буду!";

			s34 = "Найден самый большой клад на Земле!";

			s35 = "День";
			s36 = "Глубь";
			s37 = "Отключить рекламу";

			s38 = "15 гранат бесплатно";
			s39 = "Вы согласны посмотреть видео, чтобы получить 15 бесплатных гранат?";
			s40= "Убрать рекламу";


			break;
		#endregion
		#region ENG
		case 2:
			s1="English"; //1
			s2="Back"; //2
			s3="Settings"; //3
			s4="Start game"; //4

			s5="On"; //5
			s6="Off"; //6
			s7="Loading..."; //7
			s8="Tap to start!"; //8

			s9 = "Pickaxe"; //9
			s10 = "Oxygen"; //10
			s11 = "Drill"; //11
			s12 = "Grenade"; //12
			s13 = "Dynamite"; //13

			s14 = "DIG AGAIN"; //14
			s15 = "upgrade"; //15
			s16 = "buy"; //16

			s17 = "Exit"; //17
			s18 = "Really go to the main menu?"; //18
			s19 = "Yes"; //19
			s20 = "No"; //20

			s21 = "Credits"; //21
			s22 = "Do you really want to leave the game?"; //22

			s23 = "Graphics & Design"; //23
			s24 = "Programming"; //24
			s25 = "Music"; //25
			s26 = "Skip"; //26

			s27 = "Tap to continue"; //27
			s28 = "Pedro! Pedrooo!"; //28
			s28_2 = "I'm on my way!";  //2
			s28_3 = "Sit down and listen!";  //3
			s29 = "There's a secret I must share with you. Take this.";
			s29_2 = "What is it, Grandpa Pecos?";
			s29_3 = "It is a map which shows a hidden treasure. It is buried deep undergrown, so it's gonna be hard work.";
			s30 = "Professor, I'm here! What happened?";
			s31 = "John, the computer shows the vibration on the moon, at a depth of several hundred meters. Put on your costume, fly to the moon and find out what it is!";
			s32 = "Hello! Mad Digger!? Hey there! Come to the farm for some treasure hunt!";
			s33 = "Hello! See you soon!";

			s34 = "Found greatest treasure in the world!";

			s35 = "Day";
			s36 = "Depth";
			s37 = "Disable ads";

			s38 = "15 grenades for free";
			s39 = "You agree to watch the video to get the 15 Free grenades?";
			s40 = "Disable ads";

			break;
		#endregion
		#region DEU
		case 3:
			s1="Deutsch"; //1
			s2="Zurück"; //2
			s3="Einstellungen"; //3
			s4="Starten spiel"; //4

			s5="Ein"; //5
			s6="Aus"; //6
			s7="Laden..."; //7
			s8="Tippen, um zu starten!"; //8

			s9 = "Spitzhacke"; //9
			s10 = "Sauerstoff"; //10
			s11 = "Bohrer"; //11
			s12 = "Granate"; //12
			s13 = "Dynamit"; //13

			s14 = "WIEDER AUSGRABEN"; //14
			s15 = "upgrade"; //15
			s16 = "kaufen"; //16

			s17 = "Ausgang"; //17
			s18 = "Wirklich in das Hauptmenü zu gehen?"; //18
			s19 = "Ja"; //19
			s20 = "Nein"; //20

			s21 = "Autoren"; //21
			s22 = "Wollen Sie wirklich, um das Spiel zu verlassen?"; //22

			s23 = "Graphics & Design"; //23
			s24 = "Programmierung"; //24
			s25 = "Musik"; //25
			s26 = "überspringen"; //26

			s27 = "Tippen Sie, um fortzufahren"; //27
			s28 = "Pedro! Pedrooo!"; //28
			s28_2 = "Ich bin unterwegs!"; //2
			s28_3 = "Setz dich und hör zu!"; //3
			s29 = "Ich muss dir ein Geheimnis sagen. Nimm es.";
			s29_2 = "Was ist das, Opa Pecos?";
			s29_3 = "Das ist eine Karte mit dem Schatzversteck markiert. Der Schatz ist tief verborgen, es ist harte Arbeit.";
			s30 = "Professor, ich bin hier! Was ist passiert?";
			s31 = "Gans, zeigt der Computer die Vibration auf dem Mond, in einer Tiefe von mehreren hundert Metern. Setzen Sie auf Ihrem Kostüm, fliegen zum Mond und finden Sie heraus, was es ist!";
			s32 = "Hallo! Mad Digger?! Wie geht's? Komm auf die Farm für einige Schatzsuche!";
			s33 = "Hallöchen! Bis bald!";

			s34 = "Gefunden größten Schatz der Welt!";

			s35 = "Tag";
			s36 = "Tiefe";
			s37 = "Disable ads";

			s38 = "15 Granaten kostenlos"; //38
			s39 = "Sie stimmen das Video zu sehen, die 15 Gratis Granaten zu bekommen?"; //39
			s40= "Disable ads"; //40

		break;
		#endregion
		}
	}
	/// <summary>
	/// Start only writes a log line, so all setup happens in Awake.
	/// </summary>
	void Start () {
        Debug.Log("GLOBAL START");
	}

	void Awake() {

		// GetInt returns 0 when the key is missing, so 0 means no language has been stored yet,
		// which is the case on first launch.
		if(PlayerPrefs.GetInt("LangID")==0) 
		{
			if (Application.systemLanguage == SystemLanguage.Russian) 
			{
				PlayerPrefs.SetInt ("LangID", 1);

			}
				else if(Application.systemLanguage == SystemLanguage.English) 
			{
					PlayerPrefs.SetInt ("LangID", 2);
			}
				else if(Application.systemLanguage == SystemLanguage.German) 
			{
					PlayerPrefs.SetInt ("LangID", 3);
			}
				else {
				// Any system language other than Russian, English or German falls back to English
				// (2).
				PlayerPrefs.SetInt ("LangID", 2);
			}
			// Saving makes the choice persist, so later launches skip system-language detection
			// and keep this value.
			PlayerPrefs.Save();
		}
		// A stored id is always read back here, so a value saved earlier is used even when
		// detection was skipped.
		teklang=PlayerPrefs.GetInt("LangID"); 
		UpdLang ();

		// Keeps this object alive when a new scene loads, so it is not recreated and reset on
		// every scene change.
		DontDestroyOnLoad(this);

		// The first Global finds only itself and survives. If a later scene brings another Global,
		// that copy counts two and destroys itself, but only after it has already rerun language
		// setup with the same stored id.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}
}
