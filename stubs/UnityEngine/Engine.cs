// Stand-in for the Unity engine's player loop, which the host (the example, or a test) drives:
// scenes built by the host and loaded at the end of a frame, frames of 1/30 s, and Unity's order of
// Awake, OnEnable, Start, Update and OnDisable, invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const float FrameTime = 1f / 30;
		const double Epsilon = 1e-6;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
			public int frame;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour> ();
		static readonly List<string> sceneNames = new List<string> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();
		internal static bool building;
		internal static double time, unscaledTime;
		static string pendingLevel;

		public static int frameCount { get; private set; }
		public static string SceneName { get; private set; }
		public static bool QuitRequested { get; internal set; }
		/// <summary>What the scripts threw; Unity logs these and carries on, and so does this.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception> ();

		/// <summary>Every object not destroyed, active or not, in creation order.</summary>
		public static IList<GameObject> Live { get { return objects; } }

		/// <summary>Registers a scene under the next build index.</summary>
		public static void AddScene (string name, Action build)
		{
			sceneNames.Add (name);
			builders [name] = build;
		}

		internal static void RequestLoad (string name)
		{
			pendingLevel = name;
		}

		internal static void RequestLoad (int index)
		{
			pendingLevel = sceneNames [index];
		}

		/// <summary>Destroys all but the kept objects, builds the scene, then wakes its active objects.</summary>
		public static void LoadLevel (string name)
		{
			foreach (var go in objects.Where (g => g.transform.parent == null && !g.persistent).ToArray ())
				Destroy (go);
			SceneName = name;
			int first = objects.Count;
			building = true;
			try {
				builders [name] ();
			} finally {
				building = false;
			}
			foreach (var go in objects.Skip (first).Where (g => g.transform.parent == null).ToArray ())
				if (go.activeInHierarchy)
					Activate (go);
		}

		public static void PressKey (KeyCode key)
		{
			keysPressed.Add (key);
		}

		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0 && !QuitRequested; i--)
				Step ();
		}

		/// <summary>One frame: pending Starts, Updates, then due invokes and coroutines; a requested
		/// scene loads at its end.</summary>
		public static void Step ()
		{
			frameCount++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			unscaledTime += FrameTime;
			keysDown.UnionWith (keysPressed);
			keysPressed.Clear ();

			while (startQueue.Count > 0) {
				var batch = startQueue.ToArray ();
				startQueue.Clear ();
				foreach (var b in batch) {
					b.startQueued = false;
					if (b && !b.started && b.enabled && b.gameObject.activeInHierarchy) {
						b.started = true;
						Call (b, "Start");
					}
				}
			}
			// Only what was running when the frame's updates began gets one.
			foreach (var b in objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (Running).ToArray ())
				if (Running (b))
					Call (b, "Update");

			foreach (var i in invokes.Where (i => i.frame < frameCount && i.due <= time + Epsilon).OrderBy (i => i.due).ToArray ()) {
				if (!invokes.Contains (i))
					continue;
				if (i.rate < 0)
					invokes.Remove (i);
				else
					i.due += i.rate;
				Call (i.owner, i.method);
			}
			foreach (var r in routines.Where (r => r.frame < frameCount && r.resumeAt <= time + Epsilon).ToArray ())
				if (routines.Contains (r) && !Advance (r))
					routines.Remove (r);

			keysDown.Clear ();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel (level);
			}
			// Unity writes PlayerPrefs to disk on quit or an explicit Save; here every frame ends
			// with a save, so stored values persist frame by frame.
			PlayerPrefs.Save ();
		}

		static bool Running (MonoBehaviour b)
		{
			return b && b.started && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>OnApplicationPause(paused) to every active script, as when the app leaves or returns.</summary>
		public static void ApplicationPause (bool paused)
		{
			foreach (var b in objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ())
				if (b && b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "OnApplicationPause", paused);
		}

		/// <summary>Back to a fresh start: no objects, scenes, time or pending work, and the
		/// stand-in services as new.</summary>
		public static void Reset ()
		{
			foreach (var go in objects.Where (g => g.transform.parent == null).ToArray ())
				Destroy (go);
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			startQueue.Clear ();
			sceneNames.Clear ();
			builders.Clear ();
			keysPressed.Clear ();
			Exceptions.Clear ();
			time = unscaledTime = 0;
			frameCount = 0;
			Time.timeScale = 1;
			pendingLevel = null;
			SceneName = null;
			QuitRequested = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Screen.timeout = SleepTimeout.SystemSetting;
			Prime31.AdMobAndroidManager.Reset ();
			GoogleIABManager.Reset ();
			EtceteraAndroidManager.Reset ();
			FB.Reset ();
		}

		internal static void Activate (GameObject go)
		{
			foreach (var b in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!go.activeInHierarchy)
					return;
				Enable (b);
			}
			foreach (var child in go.transform.children.ToArray ())
				if (child.gameObject.activeInHierarchy)
					Activate (child.gameObject);
		}

		internal static void Deactivate (GameObject go)
		{
			foreach (var child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Deactivate (child.gameObject);
			foreach (var b in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				routines.RemoveAll (r => r.owner == b);
				if (b.awoken && b.enabled)
					Disable (b);
			}
		}

		internal static void Enable (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (!b.enabled || !b.gameObject.activeInHierarchy)
				return;
			Call (b, "OnEnable");
			if (!b.started && !b.startQueued) {
				b.startQueued = true;
				startQueue.Add (b);
			}
		}

		internal static void Disable (MonoBehaviour b)
		{
			Call (b, "OnDisable");
		}

		internal static void Destroy (GameObject go)
		{
			if (!go)
				return;
			if (go.activeInHierarchy)
				Deactivate (go);
			MarkDestroyed (go);
			go.transform.parent = null;
		}

		static void MarkDestroyed (GameObject go)
		{
			go.destroyed = true;
			objects.Remove (go);
			foreach (var c in go.components) {
				c.destroyed = true;
				invokes.RemoveAll (i => i.owner == c);
				routines.RemoveAll (r => r.owner == c);
			}
			foreach (var child in go.transform.children)
				MarkDestroyed (child.gameObject);
		}

		/// <summary>A copy of the object, its children and components; woken at once if active.</summary>
		internal static GameObject Clone (GameObject original)
		{
			bool wasBuilding = building;
			building = true;
			var copy = CloneTree (original, original.name + "(Clone)");
			building = wasBuilding;
			if (!building && copy.activeInHierarchy)
				Activate (copy);
			return copy;
		}

		static GameObject CloneTree (GameObject original, string name)
		{
			var copy = new GameObject (name) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components.Where (c => !(c is Transform)))
				copy.components.Add (c.CloneFor (copy));
			foreach (var child in original.transform.children)
				CloneTree (child.gameObject, child.gameObject.name).transform.parent = copy.transform;
			return copy;
		}

		/// <summary>Calls a script's method by name, private or not, as Unity does; false when the
		/// script has none.</summary>
		internal static bool Call (MonoBehaviour b, string name, object arg = null)
		{
			var key = Tuple.Create (b.GetType (), name);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (var t = b.GetType (); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
				methods [key] = m;
			}
			if (m == null)
				return false;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				LogException (e.InnerException);
			}
			return true;
		}

		internal static void LogException (Exception e)
		{
			Exceptions.Add (e);
			Console.Error.WriteLine ("Exception: " + e);
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add (new Invocation { owner = owner, method = method, due = time + delay, rate = rate, frame = frameCount });
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Advance (r))
				routines.Add (r);
		}

		static bool Advance (Routine r)
		{
			try {
				if (!r.body.MoveNext ())
					return false;
			} catch (Exception e) {
				LogException (e);
				return false;
			}
			var wait = r.body.Current as WaitForSeconds;
			// Only WaitForSeconds delays the routine here: any other yielded value, a nested
			// coroutine included, resumes it on the next frame, whereas Unity waits for a nested
			// coroutine to finish.
			r.resumeAt = wait != null ? time + wait.seconds : 0;
			r.frame = frameCount;
			return true;
		}
	}
}
