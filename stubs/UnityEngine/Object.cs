// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Plain objects; the life cycle is driven by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False for null and for a destroyed object, as in Unity.</summary>
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static void Destroy (Object o)
		{
			// Only a GameObject can be destroyed in this stub, so a component fails the cast,
			// whereas Unity's Destroy accepts a component and removes just that component.
			Engine.Destroy ((GameObject)o);
		}

		/// <summary>
		/// Climbs to the root and marks that, while Unity keeps only root objects or components on
		/// them; a component argument fails the cast here, where Unity accepts one.
		/// </summary>
		public static void DontDestroyOnLoad (Object o)
		{
			var go = (GameObject)o;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.persistent = true;
		}

		/// <summary>
		/// Only GameObjects can be cloned here, whereas Unity's Instantiate also copies a component
		/// along with its object.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			return Engine.Clone ((GameObject)original);
		}

		/// <summary>The components of that type on active objects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			var found = Engine.Live.Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();
			var result = Array.CreateInstance (type, found.Length);
			Array.Copy (found, result, found.Length);
			return (Object[])result;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool persistent;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			if (!value && activeInHierarchy)
				Engine.Deactivate (this);
			active = value;
			if (value && activeInHierarchy)
				Engine.Activate (this);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			var b = c as MonoBehaviour;
			if (b != null && !Engine.building && activeInHierarchy)
				Engine.Enable (b);
			return c;
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		/// <summary>Calls the method by name on every script of this object; inactive objects get nothing.</summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
				received |= Engine.Call (b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find (string name)
		{
			return Engine.Live.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Live.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component CloneFor (GameObject go)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				var b = this as MonoBehaviour;
				bool live = b != null && b.awoken && gameObject.activeInHierarchy;
				if (live && !value)
					Engine.Disable (b);
				isEnabled = value;
				if (live && value)
					Engine.Enable (b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, startQueued;

		internal override Component CloneFor (GameObject go)
		{
			var b = (MonoBehaviour)base.CloneFor (go);
			b.awoken = b.started = b.startQueued = false;
			return b;
		}

		/// <summary>Runs at once to the first yield; then resumes as Engine steps frames.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.AddInvoke (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke (this, methodName, time, repeatRate);
		}

		public void CancelInvoke ()
		{
			Engine.invokes.RemoveAll (i => i.owner == this);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				bool was = gameObject.activeInHierarchy;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				if (!Engine.building && was != gameObject.activeInHierarchy) {
					if (was)
						Engine.Deactivate (gameObject);
					else
						Engine.Activate (gameObject);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}
	}
}
