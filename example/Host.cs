// The start's commands: frames, held keys, scene loads and clicks, each followed by what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	/// <summary>Loads the first scene and runs its first frame.</summary>
	public static string Start(string scene)
	{
		// An empty before and a null scene make sameScene false in Report, so the first report
		// holds the log and every non-empty text or image, with no shown/hidden lines and no
		// counts.
		var before = new Dictionary<object, string>();
		int logged = Engine.log.Count;
		Engine.Load(scene);
		Engine.Frame();
		return Report(before, logged, null);
	}

	/// <summary>One command: N frames, a key held N frames, "scene NAME", or a click with an optional argument.</summary>
	public static string Run(string line)
	{
		// The line splits at its first space: "Say hello there" gives the command "Say" and the
		// argument "hello there"; a blank line prints nothing.
		string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		var before = Snapshot();
		int logged = Engine.log.Count;
		string scene = Engine.scene;
		string arg = words.Length > 1 ? words[1].Trim() : null;
		KeyCode key;
		// A number runs that many 0.02 s frames, so "50" is one second of play; the run stops
		// early once the game quits.
		if (int.TryParse(words[0], out int frames)) Frames(frames);
		else if (words[0].Length == 1 && Enum.TryParse(words[0], true, out key))
		{
			// One letter names a key in either case: "d 10" holds D for ten frames and "d" for
			// one; releasing it afterwards lets the next hold count as a new press.
			Engine.keys.Add(key);
			Frames(arg == null ? 1 : int.Parse(arg));
			Engine.keys.Remove(key);
		}
		else if (words[0] == "scene")
		{
			SceneManager.LoadScene(arg);
			Engine.Frame();
		}
		else
		{
			// Any other word is a method name sent to every live object, with the argument passed
			// as a string; a word that no object answers is logged.
			if (!Engine.Click(words[0], arg == null ? new object[0] : new object[] { arg })) Engine.log.Add("no object has " + words[0]);
			Engine.Frame();
		}
		return Report(before, logged, scene);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quitRequested; i++) Engine.Frame();
	}

	// Texts and images by their component, shown state by object, counts by name, audio by source.
	static Dictionary<object, string> Snapshot()
	{
		// Objects map to shown or hidden, "#name" strings to how many objects bear that name
		// (three named Block give "#Block" = "3"), and components to what they show or play.
		var state = new Dictionary<object, string>();
		foreach (var g in Engine.Objects())
		{
			state[g] = g.activeSelf ? "shown" : "hidden";
			string name = "#" + g.name;
			state[name] = ((state.TryGetValue(name, out string n) ? int.Parse(n) : 0) + 1).ToString();
			var text = g.GetComponent<Text>();
			var guiText = g.GetComponent<GUIText>();
			var audio = g.GetComponent<AudioSource>();
			var image = g.GetComponent<Image>();
			var guiTexture = g.GetComponent<GUITexture>();
			if (text != null) state[text] = text.text;
			if (guiText != null) state[guiText] = guiText.text;
			if (image != null && image.sprite != null) state[image] = image.sprite.name;
			if (guiTexture != null && guiTexture.texture != null) state[guiTexture] = guiTexture.texture.name;
			if (audio != null) state[audio] = "volume " + audio.volume + " pitch " + audio.pitch;
		}
		return state;
	}

	static string Report(Dictionary<object, string> before, int logged, string scene)
	{
		var output = new StringBuilder();
		foreach (var line in Engine.log.Skip(logged)) output.AppendLine(line);
		var after = Snapshot();
		// After a scene change only texts and images are compared, since every other key would
		// read as new.
		bool sameScene = scene == Engine.scene;
		foreach (var pair in after)
		{
			before.TryGetValue(pair.Key, out string old);
			if (pair.Value == old || pair.Value == null || pair.Value == "") continue;
			// Texts and images print on any change, with newlines shown as " / "; objects and
			// audio sources print only within one scene and only if they existed before.
			if (pair.Key is Text || pair.Key is GUIText || pair.Key is Image || pair.Key is GUITexture)
				output.AppendLine(((Component)pair.Key).name + ": " + pair.Value.Replace("\n", " / "));
			else if (sameScene && pair.Key is GameObject g && old != null)
				output.AppendLine(g.name + " " + pair.Value);
			else if (sameScene && pair.Key is AudioSource a && old != null)
				output.AppendLine(a.name + " " + pair.Value);
		}
		if (sameScene)
			foreach (var name in after.Keys.Concat(before.Keys).OfType<string>().Distinct())
			{
				// A name missing on one side counts as 0: "#Coin" going from 5 to 3 prints "Coin
				// -2".
				int was = before.TryGetValue(name, out string b) ? int.Parse(b) : 0, now = after.TryGetValue(name, out string a) ? int.Parse(a) : 0;
				if (was != now) output.AppendLine(name.Substring(1) + " " + (now > was ? "+" : "") + (now - was));
			}
		return output.ToString();
	}
}
