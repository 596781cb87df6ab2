// Plain stand-in for the Unity engine: objects, components and the scene graph, with only the
// members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Gone => destroyed;

		// A destroyed object equals null and converts to false, as in the engine.
		public static implicit operator bool (Object o) => o is not null && !o.Gone;
		public static bool operator == (Object a, Object b) => a ? ReferenceEquals (a, b) : !(bool) b;
		public static bool operator != (Object a, Object b) => !(a == b);

		/// <summary>
		/// Copies the object with its children and components. Fields that pointed inside the
		/// original point to the copy's parts.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = original.Copy (null, map);
			foreach (Object o in map.Values)
			{
				(o as MonoBehaviour)?.Remap (map);
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) => Engine.doomed.Add (obj);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal override bool Gone => destroyed || gameObject.destroyed;

		// As in the engine, a destroyed component can no longer be asked for its siblings.
		public T GetComponent<T> () where T : Component => Gone ? throw new InvalidOperationException (gameObject.name + " has been destroyed") : gameObject.GetComponent<T> ();

		internal virtual Component Clone () => (Component) MemberwiseClone ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine);

		public void StopCoroutine (IEnumerator routine) => Engine.routines.RemoveAll (r => r.routine == routine);

		public void InvokeRepeating (string methodName, float time, float repeatRate) => StartCoroutine (Repeat (methodName, time, repeatRate));

		public static void print (object message) => Console.WriteLine (message);

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true)
			{
				Engine.Send (this, methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}

		internal override Component Clone ()
		{
			var copy = (MonoBehaviour) base.Clone ();
			copy.awoken = copy.started = false;
			return copy;
		}

		internal void Remap (Dictionary<Object, Object> map)
		{
			for (Type t = GetType (); t != typeof (MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue (this);
					if (value is Object o && map.TryGetValue (o, out Object part))
					{
						f.SetValue (this, part);
					}
					if (value is Object[] array)
					{
						array = (Object[]) array.Clone ();
						for (int i = 0; i < array.Length; i++)
						{
							if (array[i] is not null && map.TryGetValue (array[i], out part))
							{
								array[i] = part;
							}
						}
						f.SetValue (this, array);
					}
				}
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new () { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => (T) components.Find (c => c is T);

		/// <summary>
		/// Calls the named method, private ones too, on each MonoBehaviour of the object.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
			{
				Engine.Send (b, methodName);
			}
		}

		public static GameObject Find (string name) => Engine.Live ().FirstOrDefault (o => o.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.Live ().FirstOrDefault (o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Live ().Where (o => o.tag == tag).ToArray ();

		internal GameObject Copy (Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			parent?.children.Add (copy.transform);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			// The transform, always the first component, is copied above.
			foreach (Component c in components.Skip (1))
			{
				Component part = c.Clone ();
				part.gameObject = copy;
				copy.components.Add (part);
				map[c] = part;
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy (copy.transform, map);
			}
			return copy;
		}

		// Goes with its children at the end of the frame.
		internal void Kill ()
		{
			destroyed = true;
			Engine.objects.Remove (this);
			foreach (Transform child in transform.children)
			{
				child.gameObject.Kill ();
			}
		}
	}

	/// <summary>
	/// Keeps its place relative to its parent: a child follows its parent's position and rotation.
	/// </summary>
	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new ();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent is null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3 (0, 0, 1);
		public Vector3 up => rotation * new Vector3 (0, 1, 0);
		public Vector3 right => rotation * new Vector3 (1, 0, 0);

		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - position);

		// Keeps the world position and rotation.
		public void SetParent (Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = pos;
			rotation = rot;
		}
	}
}
