// The three scenes, built in code as Unity's scene files would hold them: every public field that a
// script reads is set; art is a blank placeholder named after the field that holds it.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each builder runs on every load of its name, after Engine.Load has destroyed every object
	/// not kept, so each load rebuilds its scene from scratch.
	/// </summary>
	public static void Register()
	{
		Engine.Register("menu", Menu);
		Engine.Register("scene1", Game);
		Engine.Register("cubes", Cubes);
	}

	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var g = new GameObject(name);
		// Setting the parent keeps the new object at the world origin, so a child made under the
		// hero at (0, 8, 0) gets local position (0, -8, 0) unless the caller sets localPosition
		// afterwards, as Trigger does.
		g.transform.parent = parent;
		// A new object starts shown, so passing true changes nothing, while false hides the object
		// before any script added to it can wake.
		g.SetActive(active);
		return g;
	}

	// The hero's dig clips (anim1, anim2) last 0.5 s, every other clip 1 s.
	static Animation Anim(GameObject g, params string[] clips)
	{
		var a = g.AddComponent<Animation>();
		// anim1 and anim2 are the only five-letter names here that start with anim; animCam1 or
		// animArround get 1 s.
		foreach (var clip in clips) a.AddClip(clip, clip.StartsWith("anim") && clip.Length == 5 ? 0.5f : 1f);
		return a;
	}

	static GameObject Trigger(string name, Transform parent, Vector3 local, Vector3 size)
	{
		// Triggers start hidden, so their scripts stay asleep until the object is shown.
		var g = Obj(name, parent, false);
		g.transform.localPosition = local;
		var box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
		return g;
	}

	/// <summary>Fills each public field still empty: clips, sprites, textures and materials as placeholders, texts, panels and transforms as objects of that name.</summary>
	static void Wire(object script, Transform parent)
	{
		// Fields are matched by the name of their type; fields of other types, such as numbers,
		// keep their declared values, and any field set before Wire is called is left alone.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) != null) continue;
			string n = f.Name;
			switch (f.FieldType.Name)
			{
				case "AudioClip": f.SetValue(script, new AudioClip { name = n }); break;
				case "Sprite": f.SetValue(script, new Sprite { name = n }); break;
				case "Texture": f.SetValue(script, new Texture { name = n }); break;
				case "Material":
					// MoveGround tells ground by names such as "zemlya1": z1zem to z8zem carry them.
					bool ground = n.Length == 5 && n[0] == 'z' && n.EndsWith("zem");
					// For example, "z3zem" has five letters, starts with z and ends in zem, so its
					// material is named "zemlya3".
					f.SetValue(script, new Material(Shader.Find("Diffuse")) { name = ground ? "zemlya" + n[1] : n });
					break;
				// Texts, images and panels become new shown objects named after the field and
				// placed under the given parent; with a null parent they sit at the scene's root.
				case "Text": f.SetValue(script, Obj(n, parent).AddComponent<Text>()); break;
				case "GUIText": f.SetValue(script, Obj(n, parent).AddComponent<GUIText>()); break;
				case "GUITexture": f.SetValue(script, Obj(n, parent).AddComponent<GUITexture>()); break;
				case "Image": f.SetValue(script, Obj(n, parent).AddComponent<Image>()); break;
				case "GameObject": f.SetValue(script, Obj(n, parent)); break;
				case "Transform": f.SetValue(script, Obj(n, parent).transform); break;
			}
		}
	}

	static void Menu()
	{
		var global = Obj("Global");
		global.AddComponent<Global>();
		var cam = Obj("MainCam");
		cam.AddComponent<MenuCam>().gammus = cam.AddComponent<AudioSource>();
		var canvas = Obj("Canvas");
		var menu = canvas.AddComponent<MenuButActions>();
		menu.GlobalObj = global;
		menu.MainCam = cam.AddComponent<Camera>();
		menu.recObjSam = Obj("recObjSam");
		menu.recObjSam.AddComponent<RecScript>();
		// Wire comes after the fields set by hand, so GlobalObj, MainCam and recObjSam keep those
		// objects; the panels and images that Wire makes then get animations or are hidden.
		Wire(menu, canvas.transform);
		Anim(menu.menuPanel);
		Anim(menu.settingsPanel);
		Anim(menu.CanvasPanel);
		Anim(menu.comicsPanel, "comicsAnim");
		// These start hidden, since Wire made them shown.
		foreach (var hidden in new[] { menu.settingsPanel, menu.comicsPanel, menu.credPanel, menu.closePanel, menu.LoadPanel, menu.img2, menu.img3, menu.img4 })
			hidden.SetActive(false);
	}

	/// <summary>
	/// As an asset, the block's scripts get no Awake during the build; only clones made from it by
	/// Instantiate wake.
	/// </summary>
	static Transform Block(string field, string tag, Transform[] crash)
	{
		var block = Engine.Prefab(field);
		block.tag = tag;
		block.AddComponent<Renderer>();
		block.AddComponent<BoxCollider>();
		var ground = block.AddComponent<MoveGround>();
		ground.CrashObj = crash[0];
		ground.CrashZol = crash[1];
		ground.CrashZol2 = crash[2];
		ground.CrashZol3 = crash[3];
		Wire(ground, null);
		return block.transform;
	}

	static void Game()
	{
		// The camera comes first, so CubeMove sets the hero's height before the blocks read it.
		var cam = Obj("NashaCamera");
		cam.transform.position = new Vector3(0, 6, -8);
		Anim(cam, "animCam1", "animCam2");
		cam.AddComponent<ScreenShot>();
		var music = Obj("GameMusic");
		music.AddComponent<AudioSource>();

		var hero = Obj("hero");
		hero.transform.position = new Vector3(0, 8, 0);
		hero.AddComponent<BoxCollider>();
		hero.AddComponent<Rigidbody>();
		hero.AddComponent<AudioSource>();
		// MainSc loads the upgrade levels in its Start, which HeroMove's Start reads.
		var main = hero.AddComponent<MainSc>();
		var move = hero.AddComponent<HeroMove>();
		// CubeMove sits on the camera and follows the hero's transform.
		cam.AddComponent<CubeMove>().myTransform = hero.transform;
		move.NashaCamera = cam.AddComponent<Camera>();
		move.ObjCam = cam.transform;

		move.trigger = Obj("trigger", hero.transform).transform;
		// A zero local position puts the strike box where the trigger object is; only the drill
		// box is offset, 0.6 below the hero.
		var strike = Trigger("glavniy", move.trigger, new Vector3(), new Vector3(0.4f, 0.4f, 0.4f));
		Wire(strike.AddComponent<TriggerGlavCube>(), null);
		move.glavniy = strike.transform;
		var drill = Trigger("objt", hero.transform, new Vector3(0, -0.6f, 0), new Vector3(0.6f, 0.4f, 0.4f));
		Wire(drill.AddComponent<TriggerBur>(), null);
		move.objt = drill.transform;
		var blast = Trigger("bomba", hero.transform, new Vector3(), new Vector3(1, 1, 1));
		Wire(blast.AddComponent<TriggerBobma>(), null);
		move.bomba = blast.transform;
		move.drill = Obj("drill", hero.transform, false).transform;
		move.kirka = Obj("kirka", hero.transform).transform;
		move.radeffect = Obj("radeffect", hero.transform, false).transform;
		var turn = Obj("animArround", hero.transform);
		move.animArround = Anim(turn, "animArround");
		move.her = Obj("her", turn.transform);
		Anim(move.her, "anim1", "anim2");

		var buy = Obj("buymenu", null, false);
		Anim(buy, "bypanel");
		Wire(buy.AddComponent<UpperScript>(), buy.transform);
		// One hidden object serves as both UIManagerObj and buymenu.
		move.UIManagerObj = move.buymenu = buy;
		move.fotoPanel = Obj("fotoPanel", null, false);
		move.fotoAnim = Anim(move.fotoPanel, "fotoAnim");
		move.nextPanel = Obj("nextPanel", null, false);
		Anim(move.nextPanel, "next_anim");
		move.timeBtn = Obj("timeBtn", null, false);
		move.polosa = Obj("polosa").transform;
		move.polosa.localScale = new Vector3(2, 0.2f, 1);
		move.chrev = Engine.Prefab("chrev").transform;
		move.expBomba = Engine.Prefab("expBomba").transform;
		move.musobj = music;
		move.kladGO = Obj("kladGO");
		move.kladGO.transform.position = new Vector3(0, -286, 0);
		// Wire runs after every field set above, so it fills only the ones still empty, such as
		// the texts used below.
		Wire(move, null);

		// The four crash prefabs are made once, so all five block prefabs share the same ones, in
		// this order.
		var crashes = new[] { "CrashObj", "CrashZol", "CrashZol2", "CrashZol3" }.Select(n => Engine.Prefab(n).transform).ToArray();
		main.prefab = Block("prefab", "zazaz", crashes);
		main.prefab2 = Block("prefab2", "zlato", crashes);
		main.prefab3 = Block("prefab3", "iron", crashes);
		main.prefab4 = Block("prefab4", "cryst", crashes);
		main.prefab5 = Block("prefab5", "kis", crashes);
		var back = Engine.Prefab("backprefab");
		back.AddComponent<Renderer>();
		back.AddComponent<backScript>();
		main.backprefab = back.transform;
		main.gasor = Engine.Prefab("gasor").transform;
		main.arrowLeft = Obj("arrowLeft", null, false);
		main.arrowRight = Obj("arrowRight", null, false);
		Wire(main, null);

		// This loop must follow Wire(move) and Wire(main), which create these texts; before those
		// calls the fields would still be null.
		foreach (var text in new[] { move.kislorod, main.zlatotxt, main.irontxt, main.crysttxt, main.urantxt })
		{
			text.gameObject.AddComponent<TextSizwSc>().her = 1;
			text.gameObject.AddComponent<TextWrapper>().guiTextObj = text;
		}

		var figure = Obj("Animashki");
		Anim(figure, "guman1_2");
		var ending = figure.AddComponent<Animashki>();
		ending.samo = Obj("samo");
		// samo gets a Renderer with its own material named samo, since Wire fills only fields of a
		// script.
		ending.samo.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Diffuse")) { name = "samo" };
		// The ending shares HeroMove's fotoPanel instead of getting its own from Wire.
		ending.fotoPanel = move.fotoPanel;
		Wire(ending, null);

		var floor = Obj("floor");
		// The floor's centre lies 1.5 below kladGO, which is at y -286.
		floor.transform.position = new Vector3(0, -287.5f, 0);
		floor.AddComponent<BoxCollider>().size = new Vector3(20, 1, 1);
	}

	static void Cubes()
	{
		// The cube scene holds a body with a Rigidbody at (2, 8, 0), a camera 10 behind it that
		// follows it, and a cube prefab that LevelCreator is given.
		var body = Obj("body");
		body.transform.position = new Vector3(2, 8, 0);
		body.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
		body.AddComponent<Rigidbody>();
		var cam = Obj("Camera");
		cam.transform.position = new Vector3(2, 6, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<CubeMove>().myTransform = body.transform;
		var cube = Engine.Prefab("cubePrefab");
		// Being an asset, the tagged prefab stays out of the scene until it is instantiated, and
		// its Cube script holds edge and crash prefabs of its own.
		cube.tag = "Cube";
		cube.AddComponent<BoxCollider>();
		var c = cube.AddComponent<Cube>();
		c.edgePrefab = Engine.Prefab("edgePrefab");
		c.CrashObj = Engine.Prefab("CrashObj").transform;
		Obj("LevelCreator").AddComponent<LevelCreator>().cubePrefab = cube;
	}
}
