using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the program as the host does and types the user's commands through the host's own
/// reader. The engine is static, so tests run one at a time.
/// </summary>
static class Session
{
	public static void Run (params string[] commands)
	{
		foreach (string command in commands)
		{
			Game.Command (command);
		}
	}

	public static void Start (params string[] commands)
	{
		Game.Start ();
		Run (commands);
	}

	// From the menu into a running game, past the lesson.
	public static void Play (params string[] commands)
	{
		PlayerPrefs.SetInt ("Lesson", 1);
		Start ("click Play", "wait 1.1");
		Run (commands);
	}

	// Plays frames until done, for at most the given frames (20 seconds unless told).
	public static void Until (Func<bool> done, int frames = 1000)
	{
		for (int i = 0; i < frames && !done (); i++)
		{
			Run ("wait 0.02");
		}
		Assert.True (done ());
	}

	public static GameObject Find (string name) => GameObject.Find (name);

	public static T Get<T> (string name) where T : Component => Find (name).GetComponent<T> ();

	public static string Text (string name) => Get<TextMesh> (name).text;

	public static string Output (params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		Run (commands);
		Console.SetOut (console);
		return output.ToString ();
	}
}
