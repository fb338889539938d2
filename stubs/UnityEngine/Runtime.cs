// Stand-in for the rest of the Unity engine that the scripts use: time, input, screen, application,
// logging, audio, vectors, materials, textures, downloads (there is no network here), waits and colliders.
using System;

namespace UnityEngine
{
	/// <summary>deltaTime follows timeScale; the unscaled ones do not.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get { return (float)Engine.unscaledTime; } }
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>True in the one frame in which the host pressed the key.</summary>
	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keysDown.Contains (key);
		}

		public static bool GetKeyDown (string name)
		{
			KeyCode key;
			return Enum.TryParse (name, true, out key) && GetKeyDown (key);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		internal static int timeout = SleepTimeout.SystemSetting;

		/// <summary>Prints what the device does when it is set.</summary>
		public static int sleepTimeout {
			get { return timeout; }
			set {
				timeout = value;
				Console.WriteLine (value == SleepTimeout.NeverSleep ? "[device] screen stays on" : "[device] screen may sleep");
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>The device's network, which the host and tests set.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel (string name)
		{
			Engine.RequestLoad (name);
		}

		public static void LoadLevel (int index)
		{
			Engine.RequestLoad (index);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("[url] " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("[app] quit");
			Engine.QuitRequested = true;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Shader
	{
		public static Shader Find (string name)
		{
			return new Shader ();
		}
	}

	/// <summary>Blank, as missing art is.</summary>
	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		public Texture2D mainTexture;

		public Material (Shader shader)
		{
		}
	}

	/// <summary>A download: done at once with a blank texture, as there is no network here.</summary>
	public class WWW
	{
		public readonly float progress = 1;
		public readonly Texture2D texture = new Texture2D ();

		public WWW (string url)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>What OnTriggerEnter gets.</summary>
	public class Collider : Component
	{
	}
}
