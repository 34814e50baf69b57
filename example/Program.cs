// The start: does Unity's part for the scripts in src/. Commands come one a line on standard input
// (see the README); after each one it prints what changed.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "prefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs") prefs = args[i + 1];
			if (args[i] == "--screen")
			{
				string[] size = args[i + 1].Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
		}
		PlayerPrefs.Load(prefs);
		Scenes.Register();
		Console.Write(Host.Start("menu"));
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
			Console.Write(Host.Run(line));
		PlayerPrefs.Save();
	}
}
