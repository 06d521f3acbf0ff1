using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: sets the data folder (the first argument, else the current folder), loads "Loading",
/// and runs frames while it reads the player's commands, one a line, until quit or end of input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Application.persistentDataPath = Directory.CreateDirectory(args.Length > 0 ? args[0] : ".").FullName;
		Scenes.Register();
		Host.LoadScene("Loading");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
		Host.Quit();
	}

	static void Run(string[] words)
	{
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "wait":
				for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30); frames > 0; frames--) Host.Frame(1f / 30);
				break;
			case "touch":
				Named(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
				break;
			case "collide":
				Host.Collide(Named(words[1]), Named(words[2]));
				break;
			case "show":
			case "hide":
				Named(words[1]).SetActive(words[0] == "show");
				break;
			case "screen":
				Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), true);
				break;
			case "list":
				foreach (GameObject go in Host.Objects)
				{
					if (go.activeInHierarchy) Console.WriteLine(Describe(go));
				}
				break;
			case "pause":
				Host.Pause(true);
				Host.Pause(false);
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
		}
	}

	static GameObject Named(string name)
	{
		return Scenes.Find(name) ?? throw new ArgumentException("No object named " + name);
	}

	static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	// The object's path, with its label's text and its slider's value.
	static string Describe(GameObject go)
	{
		string text = Path(go);
		UILabel label = go.GetComponent<UILabel>();
		UISlider slider = go.GetComponent<UISlider>();
		if (label) text += " \"" + label.text + "\"";
		if (slider) text += " " + slider.value.ToString("0.000", CultureInfo.InvariantCulture);
		return text;
	}
}
