// Stand-in for Unity's UI, events and navigation (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.AI): only the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
			{
				call ();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color;
		public Sprite sprite;
		public float fillAmount;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Button : MonoBehaviour
	{
		public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent ();
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		public Vector3 destination;

		/// <summary>
		/// Only stores the point; Unity's agent also plans a path and moves along it.
		/// </summary>
		public void SetDestination (Vector3 target)
		{
			destination = target;
		}
	}
}
