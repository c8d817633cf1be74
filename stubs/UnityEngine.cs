// Stand-in for the Unity engine's scene objects and its player loop (UnityEngine): only what the
// game's scripts call, plus Engine, the part of the engine that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// A destroyed GameObject goes inactive and leaves its parent and the scene at once.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.activeSelf = false;
				go.transform.SetParent (null);
				GameObject.scene.Remove (go);
			}
		}

		// Calls a message method, private too, when the target has it.
		internal static void Call (object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; internal set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was_active = activeInHierarchy;
			activeSelf = value;
			if (!was_active && activeInHierarchy)
			{
				Activate ();
			}
		}

		// Awake once, then OnEnable, for each component of this object and its active children.
		void Activate ()
		{
			foreach (Component c in components.ToArray ())
			{
				Enable (c);
			}
			foreach (Transform child in transform.children.ToArray ())
			{
				if (child.gameObject.activeSelf)
				{
					child.gameObject.Activate ();
				}
			}
		}

		static void Enable (Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call (c, "Awake");
			}
			Call (c, "OnEnable");
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
			{
				if (components.All (c => !r.type.IsInstanceOfType (c)))
				{
					AddComponent (r.type);
				}
			}
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy)
			{
				Enable (component);
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		internal IEnumerable<Component> Components ()
		{
			return components.ToArray ();
		}

		/// <summary>
		/// Calls the method on each component that has it; a destroyed or inactive object gets nothing.
		/// </summary>
		public void SendMessage (string method, object value)
		{
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray ())
				{
					Call (c, method, value);
				}
			}
		}

		public static GameObject Find (string name)
		{
			return scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T> ();
				if (found != null)
				{
					return found;
				}
			}
			return default (T);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield; Engine.Frame resumes it once its WaitForSeconds runs out.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Engine.Wait (this, routine, wait == null ? 0 : wait.seconds);
			}
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform p)
		{
			if (parent != null)
			{
				parent.children.Remove (this);
			}
			parent = p;
			if (p != null)
			{
				p.children.Add (this);
			}
		}

		public void Rotate (Vector3 eulers)
		{
			localRotation = Quaternion.Euler (localRotation.eulerAngles + eulers);
		}
	}

	/// <summary>
	/// The engine's player loop, which the host drives: one Frame call is one frame.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float wake;
		}

		static float now;
		static List<Routine> routines = new List<Routine> ();

		internal static void Wait (MonoBehaviour owner, IEnumerator routine, float seconds)
		{
			routines.Add (new Routine { owner = owner, routine = routine, wake = now + seconds });
		}

		/// <summary>
		/// Start once, then Update, on each enabled behaviour of each active object; then resumes the
		/// coroutines that are due and whose object is still active.
		/// </summary>
		public static void Frame (float delta)
		{
			Time.deltaTime = delta;
			now += delta;
			Func<MonoBehaviour, bool> live = b => b.enabled && b.gameObject.activeInHierarchy;
			MonoBehaviour[] behaviours = GameObject.scene.ToArray ().SelectMany (g => g.Components ()).OfType<MonoBehaviour> ().Where (live).ToArray ();
			foreach (MonoBehaviour b in behaviours.Where (b => !b.started && live (b)))
			{
				b.started = true;
				Object.Call (b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.Where (live))
			{
				Object.Call (b, "Update");
			}
			foreach (Routine r in routines.Where (r => r.wake <= now).ToArray ())
			{
				routines.Remove (r);
				if (r.owner.gameObject.activeInHierarchy)
				{
					r.owner.StartCoroutine (r.routine);
				}
			}
		}

		/// <summary>
		/// Unloads the scene, as loading a new one does; statics and PlayerPrefs stay.
		/// </summary>
		public static void Clear ()
		{
			GameObject.scene.Clear ();
			routines.Clear ();
		}
	}
}
