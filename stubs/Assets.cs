// Stand-in for the Unity engine's look, sound and player services: materials, renderers, texts,
// animation clocks, audio (reported in the log), the screen, the application and PlayerPrefs.
// Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, unlike Unity, where Shader.Find returns null
		/// for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Material(Shader shader) { name = ""; }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		Material shared, own;

		public Material sharedMaterial { get { return own ?? shared; } set { shared = value; own = null; } }

		/// <summary>On first read the renderer takes its own copy, named "NAME (Instance)", and keeps it.</summary>
		public Material material
		{
			get { return own ?? (own = new Material(shared) { name = shared.name + " (Instance)" }); }
		}

		internal override Component Copy()
		{
			var r = (Renderer)base.Copy();
			r.shared = sharedMaterial;
			r.own = null;
			return r;
		}
	}

	public class Camera : Behaviour
	{
		float? fixedAspect;
		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }
	}

	public class GUIText : Behaviour
	{
		Material own;
		public string text;
		public int fontSize;
		public Material material { get { return own ?? (own = new Material((Shader)null) { name = "Font Material" }); } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		/// <summary>Host side: a clip of that name and length in seconds.</summary>
		public void AddClip(string name, float length) { clips[name] = new AnimationState { length = length }; }

		public AnimationState this[string name] { get { return clips.TryGetValue(name, out var s) ? s : null; } }

		/// <summary>Stops the other clips and plays this one from 0, unless it already plays.</summary>
		public bool Play(string name)
		{
			var state = this[name];
			if (state == null)
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (var other in clips.Values.Where(s => s != state)) { other.playing = false; other.time = 0; }
			if (!state.playing) { state.playing = true; state.time = 0; }
			return true;
		}

		public void Stop() { foreach (var s in clips.Values) { s.playing = false; s.time = 0; } }

		internal void Advance(float dt)
		{
			foreach (var s in clips.Values.Where(s => s.playing))
			{
				s.time += dt * s.speed;
				if (s.time >= s.length) { s.playing = false; s.time = 0; }
			}
		}

		internal override Component Copy()
		{
			var a = (Animation)base.Copy();
			a.clips = clips.ToDictionary(p => p.Key, p => new AnimationState { length = p.Value.length, speed = p.Value.speed });
			return a;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("sound " + clip.name); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is a settable field here, set by the host; in Unity, Screen.width and
		/// Screen.height are read-only properties.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }
	public enum SystemLanguage { English, German, Russian, Unknown }

	public static class Application
	{
		/// <summary>
		/// The platform is fixed to LinuxPlayer in this stub, whatever the machine, unlike Unity,
		/// which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				// The language comes from the prefix of the LANG environment variable here, while
				// Unity asks the operating system and knows many more languages.
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ru") ? SystemLanguage.Russian : lang.StartsWith("de") ? SystemLanguage.German
					: lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		/// <summary>Asks the host to end after this frame; PlayerPrefs are written then.</summary>
		public static void Quit() { Engine.quitRequested = true; }
	}

	/// <summary>A table in memory; the host ties it to a plain text file of "key value" lines.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> table = new Dictionary<string, int>();
		public static string file;

		public static int GetInt(string key) { return table.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { table[key] = value; }
		public static void DeleteAll() { table.Clear(); }

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, table.Select(p => p.Key + " " + p.Value));
		}

		public static void Load(string path)
		{
			file = path;
			table.Clear();
			if (File.Exists(path))
				foreach (var parts in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(p => p.Length == 2))
					table[parts[0]] = int.Parse(parts[1]);
		}
	}

	public static class ScreenCapture
	{
		public static void CaptureScreenshot(string filename) { Debug.Log("screenshot " + filename); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
