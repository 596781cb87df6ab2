// Plain stand-in for the Unity engine's player loop. The host gives the scene builders and runs
// frames; the scripts reach it through the engine's own calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new ();
		public static bool quit;
		internal static readonly List<Routine> routines = new ();
		internal static readonly List<Object> doomed = new ();
		internal static int sceneToLoad = -1;
		static Action[] scenes;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new ();

		/// <summary>
		/// Takes the build list's scene builders and loads scene 0.
		/// </summary>
		public static void Start (params Action[] builders)
		{
			scenes = builders;
			quit = false;
			Time.timeScale = 1;
			Input.acceleration = default;
			sceneToLoad = 0;
			Load ();
		}

		/// <summary>
		/// Runs one frame of the given length: Awake, Start, Update, coroutines, OnAnimatorIK,
		/// rigidbodies, then destroyed objects go and a requested scene loads.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.awoken))
			{
				b.awoken = true;
				Send (b, "Awake");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.enabled && !b.started))
			{
				b.started = true;
				Send (b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started))
			{
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					Send (b, "Update");
				}
			}
			foreach (Routine r in routines.ToArray ())
			{
				r.Step ();
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.GetComponent<Animator> () != null))
			{
				Send (b, "OnAnimatorIK", 0);
			}
			foreach (Rigidbody rb in Live ().Select (o => o.GetComponent<Rigidbody> ()).Where (rb => rb != null))
			{
				rb.velocity += new Vector3 (0, -9.81f * Time.deltaTime, 0);
				rb.transform.position += rb.velocity * Time.deltaTime;
			}
			foreach (Object o in doomed)
			{
				if (o is GameObject g)
				{
					g.transform.parent?.children.Remove (g.transform);
					g.Kill ();
				}
				o.destroyed = true;
			}
			doomed.Clear ();
			if (sceneToLoad >= 0)
			{
				Load ();
			}
		}

		internal static IEnumerable<GameObject> Live () => objects.Where (o => o.activeInHierarchy);

		static List<MonoBehaviour> Behaviours () => Live ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		// Every object of the scene goes and the builder makes the new one.
		static void Load ()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
			}
			objects.Clear ();
			routines.Clear ();
			doomed.Clear ();
			int index = sceneToLoad;
			sceneToLoad = -1;
			scenes[index] ();
		}

		internal static void Send (MonoBehaviour b, string name, params object[] args)
		{
			Type t = b.GetType ();
			if (!methods.TryGetValue ((t, name), out MethodInfo m))
			{
				methods[(t, name)] = m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			m?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs to the first yield at once.
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, routine = routine };
			routines.Add (r);
			r.Advance ();
		}

		/// <summary>
		/// A coroutine counts scaled time, and stops when its object is no longer active.
		/// </summary>
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			float wait;

			public void Step ()
			{
				if (!routines.Contains (this))
				{
					return;
				}
				if (!owner || !owner.gameObject.activeInHierarchy)
				{
					routines.Remove (this);
					return;
				}
				wait -= Time.deltaTime;
				if (wait <= 0)
				{
					Advance ();
				}
			}

			public void Advance ()
			{
				if (routine.MoveNext ())
				{
					wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
				}
				else
				{
					routines.Remove (this);
				}
			}
		}
	}
}
