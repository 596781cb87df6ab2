using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Loads the menu (scene 0) of the build list and plays frames
/// from typed commands, one a line.
/// </summary>
public static partial class Game
{
	const float Step = 0.02f;

	public static void Main ()
	{
		PlayerPrefs.Open ("playerprefs.txt");
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			Command (line);
			PlayerPrefs.Save ();
		}
		PlayerPrefs.Save ();
	}

	// The first frame runs at once, as the engine's does when a scene loads.
	public static void Start ()
	{
		Engine.Start (Menu, Level);
		Engine.Frame (Step);
	}

	/// <summary>
	/// click NAME, down NAME, up NAME, tilt X, key K, wait S, look [NAME].
	/// </summary>
	public static void Command (string line)
	{
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words[1] : null;
		GameObject[] found = Engine.objects.Where (o => o.activeInHierarchy && (arg == null || o.name == arg)).ToArray ();
		bool number = float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float x);
		if (words[0] is "click" or "down" or "up" or "look" && found.Length == 0)
		{
			Console.WriteLine ("no active object " + arg);
			return;
		}
		switch (words[0])
		{
			case "click" when arg != null:
				found[0].SendMessage ("OnMouseDown");
				Engine.Frame (Step);
				found[0].SendMessage ("OnMouseUp");
				break;
			case "down" when arg != null:
				found[0].SendMessage ("OnMouseDown");
				break;
			case "up" when arg != null:
				found[0].SendMessage ("OnMouseUp");
				break;
			case "tilt" when number:
				Input.acceleration = new Vector3 (x, 0, 0);
				break;
			case "key" when Enum.TryParse (arg, out KeyCode key):
				Input.held.Add (key);
				Engine.Frame (Step);
				Input.held.Remove (key);
				break;
			case "wait" when number:
				for (int i = 0; i < MathF.Round (x / Step) && !Engine.quit; i++)
				{
					Engine.Frame (Step);
				}
				break;
			case "look":
				foreach (GameObject o in found)
				{
					Console.WriteLine ($"{o.name} {o.transform.position} {o.GetComponent<TextMesh> ()?.text}");
				}
				break;
			default:
				Console.WriteLine ("cannot follow: " + line);
				break;
		}
	}
}
