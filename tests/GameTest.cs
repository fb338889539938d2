using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the example's scenes, with the engine reset and
/// PlayerPrefs cleared, and drives it with the player's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter printed = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "game-tests-playerprefs.txt"));
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		InappPurchaseManager.manager = null;
		FaceBookAPI.fbmanager = null;
		FaceBookAPI.OnDataRecieved = null;
		CountDownScript.IsCountdownCompleted = false;
		Console.SetOut (printed);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	/// <summary>The start, as `dotnet run --project example` does it, with these prefs stored first.</summary>
	protected void Start (params object[] prefs)
	{
		for (int i = 0; i < prefs.Length; i += 2)
			if (prefs [i + 1] is string)
				PlayerPrefs.SetString ((string)prefs [i], (string)prefs [i + 1]);
			else
				PlayerPrefs.SetInt ((string)prefs [i], (int)prefs [i + 1]);
		Host.Boot ();
	}

	/// <summary>A returning player: the first-start gifts, the tutorial and the install are behind.</summary>
	protected void StartReturning (params object[] prefs)
	{
		Start (new object[] { "ProvideInstailKey", 1, "FirstTimeInstall", "install", "TutorailCompleted", 1, "RateButtonClick", 1 }.Concat (prefs).ToArray ());
	}

	protected void Do (params string[] commands)
	{
		foreach (var command in commands)
			Host.Execute (command);
		Assert.Empty (Engine.Exceptions);
	}

	/// <summary>What the device printed since the last call.</summary>
	protected string Printed ()
	{
		string text = printed.ToString ();
		printed.GetStringBuilder ().Clear ();
		return text;
	}

	protected static GameObject Find (string path)
	{
		var names = path.Split ('/');
		var go = Engine.Live.First (g => g.name == names [0]);
		foreach (var name in names.Skip (1))
			go = go.transform.FindChild (name).gameObject;
		return go;
	}

	protected static string Text (string path)
	{
		return Find (path).GetComponent<UILabel> ().text;
	}

	protected static bool Shown (string path)
	{
		return Find (path).activeInHierarchy;
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}
}
