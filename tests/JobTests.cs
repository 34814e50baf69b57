/*
 * Drives the menu, scene1 and cubes scenes through Play. Each test starts a scene with chosen
 * PlayerPrefs and sends command strings. It then checks the returned log text, the saved prefs,
 * statics of the game scripts and the state of named objects. Play.Start resets the engine and
 * puts the script statics back to their first values, so a test may set statics such as
 * HeroMove.live between commands and the next test still starts clean.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, driven through the scenes as example/ builds them.</summary>
public class JobTests
{
	/// <summary>
	/// Looked up on each use, because Play.Obj takes the last object named hero, so after a new
	/// Start this reaches the hero of the current run.
	/// </summary>
	static Transform Hero { get { return Play.Obj("hero").transform; } }

	[Theory]
	[InlineData("ru_RU.UTF-8", 1, "Русский")]
	[InlineData("en_US.UTF-8", 2, "English")]
	[InlineData("de_DE.UTF-8", 3, "Deutsch")]
	[InlineData("fr_FR.UTF-8", 2, "English")]
	public void LanguageOnFirstLaunch(string lang, int id, string label)
	{
		// With no LangID saved the language follows LANG: Russian gives 1, English 2 and German 3,
		// and a locale outside these (French here) falls back to 2 and English, which is then
		// stored.
		Environment.SetEnvironmentVariable("LANG", lang);
		Assert.Contains("langText: " + label, Play.Start("menu"));
		Assert.Equal(id, PlayerPrefs.GetInt("LangID"));
		// A round trip to scene1 and back must not leave a second Global object.
		Play.Run("scene scene1", "scene menu", "1");
		Assert.Equal(1, Play.Count("Global"));
		// On the next launch the saved LangID wins over LANG: German in the environment still
		// shows the label of the saved id.
		Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
		Assert.Contains("langText: " + label, Play.Start("menu", ("LangID", id)));
	}

	[Fact]
	public void LanguageButton()
	{
		// Starting from Russian, presses go English, German, Russian, English; LangID stays 1
		// throughout and only backClick stores the language then shown, 2.
		Play.Start("menu", ("LangID", 1));
		Assert.Contains("langText: English", Play.Run("settingsClick", "langBtn"));
		Assert.Contains("playText: Starten spiel", Play.Run("langBtn"));
		Assert.Equal("img_deu", Play.Get<Image>("LangBtnImg").sprite.name);
		Assert.Contains("sureText: Вы действительно хотите выйти из игры?", Play.Run("langBtn"));
		Play.Run("langBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("LangID"));
		Assert.Contains("settingsPanel hidden", Play.Run("backClick"));
		Assert.Equal(2, PlayerPrefs.GetInt("LangID"));
	}

	[Fact]
	public void MusicSwitch()
	{
		Play.Start("menu", ("LangID", 2));
		// Turning music off clears Global.musicda, labels it Off, swaps to the mus_off sprite and
		// logs MainCam at volume 0; a second press restores 0.8, and SetMusicCom sets volume 0.2
		// with pitch 1.8.
		string off = Play.Run("musBtn");
		Assert.False(Global.musicda);
		Assert.Contains("musText: Off", off);
		Assert.Contains("MainCam volume 0 pitch 1", off);
		Assert.Equal("mus_off", Play.Get<Image>("MusBtnImg").sprite.name);
		Assert.Contains("MainCam volume 0.8 pitch 1", Play.Run("musBtn"));
		Assert.Contains("MainCam volume 0.2 pitch 1.8", Play.Run("SetMusicCom"));
	}

	[Fact]
	public void SoundSwitch()
	{
		Play.Start("menu", ("LangID", 2));
		// With sound off the credits button plays nothing; DoesNotContain on "sound pilim" also
		// rules out "sound pilim2", since one text contains the other.
		string off = Play.Run("soundBtn", "credClick");
		Assert.Contains("soundtext: Off", off);
		Assert.DoesNotContain("sound pilim", off);
		// Turning sound back on plays pilim2, and the credits back button then plays pilim.
		Assert.Contains("sound pilim2", Play.Run("soundBtn"));
		Assert.Contains("sound pilim", Play.Run("credBackClick"));
	}

	[Fact]
	public void StartGame()
	{
		// With no daypref saved, startClick opens the comics, successive comNextDown show img2,
		// img3 and img4, and the fourth loads scene1; at 1 the skip button loads it at once; at 2
		// scene1 loads with no comics panel at all.
		Play.Start("menu");
		Assert.Contains("comicsPanel shown", Play.Run("startClick"));
		Assert.Contains("img2 shown", Play.Run("comNextDown"));
		Assert.Contains("img3 shown", Play.Run("comNextDown"));
		Assert.Contains("img4 shown", Play.Run("comNextDown"));
		Assert.Contains("scene scene1 loaded", Play.Run("comNextDown"));
		Play.Start("menu", ("daypref", 1));
		Assert.Contains("scene scene1 loaded", Play.Run("startClick", "comSkipDown"));
		Play.Start("menu", ("daypref", 2));
		string later = Play.Run("startClick");
		Assert.Contains("scene scene1 loaded", later);
		Assert.DoesNotContain("comicsPanel", later);
	}

	[Fact]
	public void CreditsAndExit()
	{
		Play.Start("menu");
		Assert.Contains("credPanel shown", Play.Run("credClick"));
		Assert.Contains("credPanel hidden", Play.Run("credBackClick"));
		// Closing asks first: noBtnClick hides the panel and leaves Engine.quitRequested false,
		// while yesBtnClick sets it.
		Assert.Contains("closePanel shown", Play.Run("closeClick"));
		Assert.Contains("closePanel hidden", Play.Run("noBtnClick"));
		Assert.False(Engine.quitRequested);
		Play.Run("yesBtnClick");
		Assert.True(Engine.quitRequested);
		Play.Start("menu");
		// exitClick on a fresh start quits without the question panel.
		Play.Run("exitClick");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void WebPageMessage()
	{
		Play.Start("menu");
		// The first four comma-separated values are echoed in V2 and the fourth becomes
		// Global.get_scoreint; a fifth value, as in 1,2,3,4,5, is dropped.
		Assert.Contains("V2: 5, 10, 3, 120", Play.Run("getInfoFunc 5,10,3,120"));
		Assert.Equal(120, Global.get_scoreint);
		Assert.Contains("V2: 1, 2, 3, 4", Play.Run("getInfoFunc 1,2,3,4,5"));
	}

	[Fact]
	public void Level()
	{
		// Each saved count shows in its own label: 4 days, then 3, 2, 5, 6, 7, 8 and 9 for the
		// items.
		string shown = Play.Start("scene1", ("daypref", 4), ("grenpref", 3), ("grenpref2", 2), ("radpref", 5), ("zlatopref", 6), ("ironpref", 7), ("crystpref", 8), ("uranpref", 9));
		foreach (var text in new[] { "daytext: 4", "grentxt: 3", "grentxt2: 2", "radtxt: 5", "zlatotxt: 6", "irontxt: 7", "crysttxt: 8", "urantxt: 9" })
			Assert.Contains(text, shown);
		// 105 ground blocks start above y 0.5; after "10", MainSc.countH reads 90 and 90 blocks
		// lie below that height.
		Assert.Equal(105, Engine.Objects().Count(g => g.GetComponent<MoveGround>() != null && g.transform.position.y > 0.5f));
		Play.Run("10");
		Assert.Equal(90, MainSc.countH);
		Assert.Equal(90, Engine.Objects().Count(g => g.GetComponent<MoveGround>() != null && g.transform.position.y < 0.5f));

		// At depth 106, the fourth layer: its ground, crystal and oxygen, back walls and side walls.
		var materials = new System.Collections.Generic.HashSet<string>();
		int sideWalls = 0;
		for (int i = 0; i < 80; i++)
		{
			// The hero is put back at y -100 on every pass; the first two passes are not checked,
			// and the rest gather each ground material seen and count back walls at x of plus or
			// minus 7.5.
			Hero.position = new Vector3(0, -100, 0);
			Play.Run("1");
			if (i < 2) continue;
			Assert.Equal("106", Play.Get<Text>("guitext").text);
			foreach (var g in Engine.Objects().Where(g => g.GetComponent<MoveGround>() != null))
				materials.Add(g.GetComponent<Renderer>().sharedMaterial.name);
			sideWalls += Engine.Objects().Count(g => g.name == "backprefab(Clone)" && Math.Abs(g.transform.position.x) == 7.5f);
		}
		// Subset requires all three of ground, crystal and oxygen of the fourth layer to have
		// appeared.
		Assert.Subset(new System.Collections.Generic.HashSet<string> { "zemlya4", "z4cryst", "z4kis" }, materials);
		Assert.Contains("zemlya4", materials);
		Assert.True(sideWalls > 0);

		// At depth 130, the fifth layer: gold and iron take their own fifth-layer materials, not its ground.
		for (int i = 0; i < 80; i++)
		{
			Hero.position = new Vector3(0, -124, 0);
			Play.Run("1");
		}
		// Among the prefab2 and prefab3 clones, at least one must use z5zoloto and none may still
		// carry the zazaz tag.
		var ores = Engine.Objects().Where(g => g.name == "prefab2(Clone)" || g.name == "prefab3(Clone)").ToList();
		Assert.Contains(ores, g => g.GetComponent<Renderer>().sharedMaterial.name == "z5zoloto");
		Assert.DoesNotContain(ores, g => g.tag == "zazaz");
	}

	[Fact]
	public void StartOfRun()
	{
		// Upgrade level 2 gives 250 oxygen at the start and 50 extra pick damage in
		// HeroMove.dopdamage.
		Assert.Contains("kislorod: 250", Play.Start("scene1", ("updrillpref", 2), ("upkispref", 2), ("upkirkapref", 2)));
		Assert.Equal(50, HeroMove.dopdamage);
		// startuem is refused while oxygen is below maxlive, here 50; once oxygen is full, it
		// hides the start text and shows the drill.
		HeroMove.live = 50;
		Assert.DoesNotContain("starttxt hidden", Play.Run("startuem"));
		HeroMove.live = HeroMove.maxlive;
		string start = Play.Run("startuem");
		Assert.Contains("starttxt hidden", start);
		Assert.Contains("drill shown", start);
		// The drill is still out after "594" and gone after a further "10".
		Play.Run("594");
		Assert.True(Play.Obj("drill").activeSelf);
		Assert.Contains("drill hidden", Play.Run("10"));
	}

	[Fact]
	public void DiggingWithThePick()
	{
		Play.Start("scene1");
		// A dig after the start plays snd6s, logs a new backprefab clone and takes MainSc.glub to
		// 2 or more.
		string dig = Play.Run("startuem", "200");
		Assert.Contains("sound snd6s", dig);
		Assert.Contains("backprefab(Clone) +", dig);
		Assert.True(MainSc.glub >= 2);
	}

	[Fact]
	public void Moving()
	{
		Play.Start("scene1");
		// D held through "D 10" right after the start leaves the hero at x 0.
		Play.Run("startuem", "D 10");
		Assert.Equal(0, Hero.position.x);
		Play.Run("200");
		// With D held through Engine.keys for "100", the trigger child sits 0.5 to the right and
		// the hero passes x 0.3; after release, one more "1" puts the trigger back below the hero.
		Engine.keys.Add(KeyCode.D);
		Play.Run("100");
		Assert.Equal(0.5f, Play.Obj("trigger").transform.localPosition.x);
		Engine.keys.Clear();
		Assert.True(Hero.position.x > 0.3f);
		Play.Run("1");
		Assert.Equal(new Vector3(0, -0.5f, 0), Play.Obj("trigger").transform.localPosition);

		// With levoda set at x -7 and depth -240, the hero ends at exactly x -7.25 after "20".
		Hero.position = new Vector3(-7, -240, 0);
		HeroMove.levoda = true;
		Play.Run("20");
		Assert.Equal(-7.25f, Hero.position.x);
	}

	[Fact]
	public void Drill()
	{
		// At drill level 3 the hero collider becomes a trigger, so blocks do not push it out, and
		// the hero reaches depth 10 to 16 within "250"; after "600" the collider is solid again
		// and kirka is active.
		Play.Start("scene1", ("updrillpref", 3));
		Play.Run("startuem", "250");
		Assert.True(Play.Get<Collider>("hero").isTrigger);
		Assert.InRange(MainSc.glub, 10, 16);
		Play.Run("600");
		Assert.False(Play.Get<Collider>("hero").isTrigger);
		Assert.True(Play.Obj("kirka").activeSelf);
	}

	[Fact]
	public void GrenadeAndDynamite()
	{
		// With one grenade and one dynamite, X plays snd2s, empties grenint and adds more than 10
		// back walls while going more than 1 deeper. A second X with none left is silent, and C
		// spends the dynamite with sndBom2.
		Play.Start("scene1", ("grenpref", 1), ("grenpref2", 1));
		Play.Run("startuem", "10");
		float depth = MainSc.glub;
		int walls = Play.Count("backprefab(Clone)");
		string grenade = Play.Run("X", "20");
		Assert.Contains("sound snd2s", grenade);
		Assert.Equal(0, MainSc.grenint);
		Assert.True(Play.Count("backprefab(Clone)") > walls + 10);
		Assert.True(MainSc.glub > depth + 1);
		Assert.DoesNotContain("sound snd2s", Play.Run("X"));
		Assert.Contains("sound sndBom2", Play.Run("C"));
		Assert.Equal(0, MainSc.grenint2);
	}

	[Fact]
	public void RadPowerPill()
	{
		Play.Start("scene1", ("radpref", 1));
		// V takes the one pill: radeffect shows, dopdamage becomes 300, anim1 runs at speed 6 and
		// radint drops to 0.
		Assert.Contains("radeffect shown", Play.Run("startuem", "V"));
		Assert.Equal(300, HeroMove.dopdamage);
		Assert.Equal(6, Play.Get<Animation>("her")["anim1"].speed);
		Assert.Equal(0, MainSc.radint);
		// Music pitch rises to 1.5 or more within "100"; after "450" more the effect ends with
		// damage 0 and speed 1, and "100" later pitch is back to about 1.
		Play.Run("100");
		Assert.True(Play.Get<AudioSource>("GameMusic").pitch >= 1.5f);
		Assert.Contains("radeffect hidden", Play.Run("450"));
		Assert.Equal(0, HeroMove.dopdamage);
		Assert.Equal(1, Play.Get<Animation>("her")["anim1"].speed);
		Play.Run("100");
		Assert.True(Play.Get<AudioSource>("GameMusic").pitch <= 1.001f);
	}

	[Fact]
	public void OxygenAndDeath()
	{
		Play.Start("scene1", ("radpref", 2), ("grenpref", 4));
		Play.Run("startuem", "V", "500");
		// The kislorod label shows live with no decimals, and the polosa bar's x scale is 2 times
		// live over maxlive, to three places.
		Assert.Equal(string.Format("{0:F0}", HeroMove.live), Play.Get<GUIText>("kislorod").text);
		Assert.Equal(2 * HeroMove.live / HeroMove.maxlive, Play.Obj("polosa").transform.localScale.x, 3);
		// Death opens buymenu, plays snd4s and leaves live at exactly 0; the prefs then hold
		// daypref 2, one pill spent from 2 to 1, grenades still 4, and prefend3 at 1.
		string death = Play.Run("5000");
		Assert.Contains("buymenu shown", death);
		Assert.Contains("sound snd4s", death);
		Assert.DoesNotContain("has no receiver", death);
		Assert.Equal(0, HeroMove.live);
		Assert.Equal(2, PlayerPrefs.GetInt("daypref"));
		Assert.Equal(1, PlayerPrefs.GetInt("radpref"));
		Assert.Equal(4, PlayerPrefs.GetInt("grenpref"));
		Assert.Equal(1, PlayerPrefs.GetInt("prefend3"));
	}

	[Fact]
	public void BuyMenu()
	{
		// With pick level 2, bag level 1, 35 gold, 35 iron and 5 crystals, up1 shows u1v2 and up2
		// u2v1, both upgrade buttons are greyed as btext1_2, but3 stays btext2, and 7 grenades are
		// shown.
		Play.Start("scene1", ("upkirkapref", 2), ("upkispref", 1), ("zlatopref", 35), ("ironpref", 35), ("crystpref", 5), ("grenpref", 7));
		Play.Run("startuem");
		HeroMove.live = -1;
		Assert.Contains("gren: 7", Play.Run("1"));
		Assert.Equal("u1v2", Play.Get<GUITexture>("up1").texture.name);
		Assert.Equal("u2v1", Play.Get<GUITexture>("up2").texture.name);
		Assert.Equal("btext1_2", Play.Get<GUITexture>("but1").texture.name);
		Assert.Equal("btext1_2", Play.Get<GUITexture>("but2").texture.name);
		Assert.Equal("btext2", Play.Get<GUITexture>("but3").texture.name);

		// The next death refreshes the open menu with what was gathered since.
		HeroMove.live = HeroMove.maxlive;
		Play.Run("startuem", "5");
		// With gold at 50 and crystal at 20 by the next death, both upgrade buttons turn to
		// btext1.
		MainSc.zlatoint = 50;
		MainSc.crystint = 20;
		HeroMove.live = -1;
		Assert.DoesNotContain("has no receiver", Play.Run("1"));
		Assert.Equal("btext1", Play.Get<GUITexture>("but1").texture.name);
		Assert.Equal("btext1", Play.Get<GUITexture>("but2").texture.name);
	}

	[Fact]
	public void Pause()
	{
		Play.Start("scene1");
		Play.Run("startuem", "10");
		float live = HeroMove.live;
		// Pause sets Time.timeScale to 0, so oxygen holds over "50"; hero audio is logged at
		// volume 0 and music at 0.03. Pausing again restores 1, oxygen falls, and music returns to
		// 0.08.
		string paused = Play.Run("Pause", "50");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(live, HeroMove.live);
		Assert.Contains("hero volume 0 pitch 1", paused);
		Assert.Contains("GameMusic volume 0.03 pitch 1", paused);
		string resumed = Play.Run("Pause", "5");
		Assert.Equal(1, Time.timeScale);
		Assert.True(HeroMove.live < live);
		Assert.Contains("GameMusic volume 0.08 pitch 1", resumed);
	}

	[Fact]
	public void Ending()
	{
		// The end text takes its numbers from prefs: daypref 3 gives 3 days and prefend1 2 gives 2
		// grenades. Setting teklang to 2 selects English.
		Play.Start("scene1", ("daypref", 3), ("prefend1", 2));
		Global.teklang = 2;
		Play.Run("startuem", "10");
		Hero.position = new Vector3(0, -250, 0);
		// At -250 kladGO appears; during the ending oxygen holds while the hero sinks to -286 or
		// lower, STOL and a screenshot are logged, fotoPanel opens and daypref returns to 0.
		string end = Play.Run("20");
		Assert.Contains("kladGO shown", end);
		float live = HeroMove.live;
		end = Play.Run("600");
		Assert.Equal(live, HeroMove.live);
		Assert.True(Hero.position.y <= -286);
		Assert.Contains("STOL", end);
		Assert.Contains("screenshot screenshot.png", end);
		Assert.DoesNotContain("has no receiver", end);
		Assert.Contains("fotoPanel shown", end);
		Assert.Contains("endtext1: Our hero took: / 3 days, 2 grenades, 0 dynamite and 0 tablets RadPower.", end);
		Assert.Equal(0, PlayerPrefs.GetInt("daypref"));
	}

	[Fact]
	public void DebugKeys()
	{
		Play.Start("scene1", ("grenpref", 3), ("zlatopref", 5));
		// O sets grenades, gold and daypref to 0; H sets the red of the hero material to 0.1.
		Play.Run("startuem", "O");
		Assert.Equal(0, MainSc.grenint);
		Assert.Equal(0, MainSc.zlatoint);
		Assert.Equal(0, PlayerPrefs.GetInt("daypref"));
		Play.Run("H");
		Assert.Equal(0.1f, Play.Get<HeroMove>("hero").heromat.color.r);
	}

	[Fact]
	public void CameraAndCleanUp()
	{
		Play.Start("scene1", ("updrillpref", 3));
		// After a long drilled run and a death, the camera sits 2 below the hero to one decimal,
		// and no ground or back wall is left more than 7.01 above the hero.
		Play.Run("startuem", "850");
		HeroMove.live = -1;
		Play.Run("100");
		Assert.Equal(Hero.position.y - 2, Play.Obj("NashaCamera").transform.position.y, 1);
		Assert.DoesNotContain(Engine.Objects(), g => g.GetComponent<MoveGround>() != null && g.transform.position.y - Hero.position.y > 7.01f);
		Assert.DoesNotContain(Engine.Objects(), g => g.GetComponent<backScript>() != null && g.transform.position.y - Hero.position.y > 7.01f);
	}

	[Fact]
	public void ScreenFit()
	{
		// GetAspectRatio reduces the resolution: 1280x720 to 16:9, 1024x768 to 4:3, 800x480 to
		// 5:3, and a square to 1:1.
		Assert.Equal(new Vector2(16, 9), AspectRatio.GetAspectRatio(1280, 720));
		Assert.Equal(new Vector2(4, 3), AspectRatio.GetAspectRatio(1024, 768));
		Assert.Equal(new Vector2(5, 3), AspectRatio.GetAspectRatio(800, 480));
		Assert.Equal(new Vector2(1, 1), AspectRatio.GetAspectRatio(1000, 1000));
		// A 4:3 screen moves the camera to z -10.2 with aspect 4/3; a portrait 720x1280 screen
		// gives aspect 5/3, a kislorod font of 36 and green at 255.
		Play.StartOn(1024, 768, "scene1");
		Assert.Equal(-10.2f, Play.Obj("NashaCamera").transform.position.z);
		Assert.Equal(4f / 3, Play.Get<Camera>("NashaCamera").aspect);
		Play.StartOn(720, 1280, "scene1");
		Assert.Equal(5f / 3, Play.Get<Camera>("NashaCamera").aspect);
		Assert.Equal(36, Play.Get<GUIText>("kislorod").fontSize);
		Assert.Equal(255, Play.Get<GUIText>("kislorod").material.color.g);
	}

	[Fact]
	public void BannerAd()
	{
		Play.Start("scene1");
		// The banner comes on the 49th "1" after the start. After scene1 loads again the log still
		// holds a single "ad shown 1", and with Global.showads false no ad appears within "100".
		Assert.DoesNotContain("ad shown 1", Play.Run("48"));
		Assert.Contains("ad shown 1", Play.Run("1"));
		Play.Run("scene scene1", "100");
		Assert.Single(Engine.log, "ad shown 1");
		Play.Start("scene1");
		Global.showads = false;
		Assert.DoesNotContain("ad shown", Play.Run("100"));
	}

	[Fact]
	public void EndingFigure()
	{
		Play.Start("scene1");
		// kakara plays krik2s, gives samo mat2 and starts guman1_2; fotoOff hides a shown
		// fotoPanel.
		Assert.Contains("sound krik2s", Play.Run("kakara"));
		Assert.Equal("mat2", Play.Get<Renderer>("samo").sharedMaterial.name);
		Assert.True(Play.Get<Animation>("Animashki")["guman1_2"].time > 0);
		Play.Obj("fotoPanel").SetActive(true);
		Assert.Contains("fotoPanel hidden", Play.Run("fotoOff"));
	}

	[Fact]
	public void CubeGrid()
	{
		Play.Start("cubes");
		// The grid starts with 30 cubes and 52 edges; after "1" is run until a CrashObj clone is
		// added, at most 200 times, one cube is gone, one edge more exists, and the last cube
		// clone sits at y 4 or lower.
		Assert.Equal(30, Play.Count("cubePrefab(Clone)"));
		Assert.Equal(52, Play.Count("edgePrefab(Clone)"));
		string crash = "";
		for (int i = 0; i < 200 && !crash.Contains("CrashObj(Clone) +1"); i++) crash = Play.Run("1");
		Assert.Equal(29, Play.Count("cubePrefab(Clone)"));
		Assert.Equal(53, Play.Count("edgePrefab(Clone)"));
		Assert.True(Play.Obj("cubePrefab(Clone)").transform.position.y <= 4);
	}
}
