// Plain stand-in for the Unity engine: time, input, saved data, the application, and the built-in
// components that the scripts call. The host sets the input and may give the saved data a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Q = 113 }

	public enum ForceMode { Impulse = 1 }

	public static class Input
	{
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> held = new ();

		public static bool GetKey (KeyCode key) => held.Contains (key);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new ();
		static string file;

		// An unset key, or one saved as the other type, reads as 0.
		public static int GetInt (string key) => prefs.TryGetValue (key, out object v) && v is int i ? i : 0;
		public static float GetFloat (string key) => prefs.TryGetValue (key, out object v) && v is float f ? f : 0;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static void SetFloat (string key, float value) => prefs[key] = value;
		public static void DeleteAll () => prefs.Clear ();

		/// <summary>
		/// Keeps the saved data in a plain text file, one "key i|f value" a line, as a device keeps
		/// them between starts.
		/// </summary>
		public static void Open (string path)
		{
			file = path;
			prefs.Clear ();
			foreach (string[] p in File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split (' ')) : [])
			{
				prefs[p[0]] = p[1] == "i" ? (object) int.Parse (p[2]) : float.Parse (p[2], CultureInfo.InvariantCulture);
			}
		}

		public static void Save ()
		{
			if (file != null)
			{
				File.WriteAllLines (file, prefs.Select (p => FormattableString.Invariant ($"{p.Key} {(p.Value is int ? "i" : "f")} {p.Value}")));
			}
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index) => Engine.sceneToLoad = index;

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url) => Console.WriteLine ("Application.OpenURL " + url);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new ();
		Dictionary<string, float> floats = new ();
		public float lookAtWeight;
		public Vector3 lookAtPosition;

		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.GetValueOrDefault (name);
		public void SetFloat (string name, float value) => floats[name] = value;
		public float GetFloat (string name) => floats.GetValueOrDefault (name);
		public void SetLookAtWeight (float weight, float headWeight) => lookAtWeight = weight;
		public void SetLookAtPosition (Vector3 position) => lookAtPosition = position;

		internal override Component Clone ()
		{
			var copy = (Animator) base.Clone ();
			copy.bools = new (bools);
			copy.floats = new (floats);
			return copy;
		}
	}

	// Mass 1: an impulse adds to the velocity, and the engine's frame applies gravity.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce (Vector3 force, ForceMode mode) => velocity += force;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public readonly int width, height;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new ();

		public void SetTexture (string name, Texture value) => textures[name] = value;
		public Texture GetTexture (string name) => textures.GetValueOrDefault (name);
	}

	public class MeshRenderer : Component
	{
		public Material sharedMaterial;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}
}
