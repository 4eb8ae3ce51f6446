// The example driver: plays the Unity player's part. It loads MainScene, then reads one command a
// line from standard input: tap X Y, tilt X, key Escape, answer TEXT, wait SECONDS, show.
using System;
using System.Globalization;
using System.IO;
using Prime31;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int dataArg = Array.IndexOf(args, "--data");
		string data = dataArg >= 0 && dataArg + 1 < args.Length ? args[dataArg + 1] : Path.Combine(Environment.CurrentDirectory, "data");
		Scenes.Register();
		Engine.Reset(Path.GetFullPath(data), Environment.TickCount);
		Engine.onLog += Console.WriteLine;
		Application.LoadLevel("MainScene");
		Engine.Run(0.1f);
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			string rest = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "tap":
					string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Input.Tap(Number(xy[0]), Number(xy[1]));
					Engine.Frame();
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(rest), 0f, 0f);
					break;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
					Engine.Frame();
					break;
				case "answer":
					if (!EtceteraAndroid.answerAlert(rest)) Console.WriteLine("no open alert has the button " + rest);
					Engine.Frame();
					break;
				case "wait":
					Engine.Run(Number(rest));
					break;
				case "show":
					Console.WriteLine(Engine.Show());
					break;
				default:
					Console.WriteLine("commands: tap X Y, tilt X, key Escape, answer TEXT, wait SECONDS, show");
					break;
			}
		}
		return 0;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
