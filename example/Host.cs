// The engine's host: it starts the game, then turns a player's typed commands into taps, keys,
// touches and device events, stepping one frame after each, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the game from typed text. Boot registers the scenes, loads the splash and steps frames
/// until the scene changes or frame 600 passes. Execute splits a line into words, acts on the first
/// word, and for a known command other than quit steps one frame and calls Report. Report and
/// PrintScreen both read the active UIPanel objects through Panels. Report compares the scene name
/// and the joined panel names with the static shownScene and shownPanels, and prints only what
/// changed. Boot has to run before Execute, since it calls Scenes.Register before any level loads.
/// </summary>
public static class Host
{
	/// <summary>
	/// shownScene starts null, so the first Report prints the scene name. shownPanels starts empty,
	/// so no [screen] line appears until some panel is active.
	/// </summary>
	static string shownPanels = "", shownScene;

	/// <summary>Loads scene 0 and steps frames until it hands over to the main scene.</summary>
	public static void Boot ()
	{
		Scenes.Register ();
		Engine.LoadLevel ("Splash");
		Report ();
		// The frame cap ends the wait even if the splash never switches scenes.
		while (Engine.SceneName == "Splash" && Engine.frameCount < 600)
			Engine.Step ();
		// One more frame lets the new scene run before Report reads its panels.
		Engine.Step ();
		Report ();
	}

	/// <summary>Runs one command, then one frame; false once the game has quit or on quit.</summary>
	public static bool Execute (string line)
	{
		// Repeated spaces give no empty words. A blank line returns true without stepping a frame.
		var words = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string arg = words.Length > 1 ? words [1] : null;
		switch (words [0]) {
		case "click":
			Click (arg, words.Length > 2 ? words [2] : null);
			break;
		case "open":
		case "close":
			// Names repeat across menus: GlobalScoreHUD sits under both HighScorePanel and
			// GameOverMenu, and the first match in Engine.Live wins.
			var panel = Engine.Live.FirstOrDefault (g => g.name == arg);
			if (panel == null)
				Console.WriteLine ("no object named " + arg);
			else
				panel.SetActive (words [0] == "open");
			break;
		case "back":
			Engine.PressKey (KeyCode.Escape);
			break;
		case "pause":
		case "resume":
			Engine.ApplicationPause (words [0] == "pause");
			break;
		case "wait":
			// Parsed with the invariant culture, so 0.5 reads the same in any locale. A missing or
			// non-numeric argument makes Parse throw.
			Engine.Wait (float.Parse (arg, CultureInfo.InvariantCulture));
			break;
		case "hit":
			var touched = GameObject.FindGameObjectWithTag (arg);
			if (touched == null)
				Console.WriteLine ("nothing tagged " + arg + " is on screen");
			else
				GameObject.FindGameObjectWithTag ("Player").SendMessage ("OnTriggerEnter", touched.GetComponent<Collider> ());
			break;
		case "answer":
			if (!EtceteraAndroid.Tap (arg))
				Console.WriteLine ("no open alert has a " + arg + " button");
			break;
		case "center":
			var item = Engine.Live.FirstOrDefault (g => g.name == arg);
			// Only the first UICenterOnChild and the first SpringPanel are used, and the item is
			// not checked to belong to that carousel.
			var carousel = (UICenterOnChild[])UnityEngine.Object.FindObjectsOfType (typeof(UICenterOnChild));
			if (item == null || carousel.Length == 0)
				Console.WriteLine ("no carousel shows " + arg);
			else {
				carousel [0].centeredObject = item;
				((SpringPanel[])UnityEngine.Object.FindObjectsOfType (typeof(SpringPanel))) [0].enabled = true;
			}
			break;
		case "net":
			// Any other argument, or none, means no network.
			Application.internetReachability = arg == "wifi" ? NetworkReachability.ReachableViaLocalAreaNetwork
				: arg == "carrier" ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.NotReachable;
			break;
		case "screen":
			PrintScreen ();
			break;
		case "prefs":
			PlayerPrefs.Save ();
			if (File.Exists (PlayerPrefs.FilePath))
				Console.Write (File.ReadAllText (PlayerPrefs.FilePath));
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			return true;
		}
		// Each command that reaches here costs one frame; quit and unknown commands have already
		// returned without one.
		Engine.Step ();
		Report ();
		return !Engine.QuitRequested;
	}

	/// <summary>A tap on a button: the handler goes to the active object whose script has it, or to
	/// the named object.</summary>
	static void Click (string handler, string objectName)
	{
		// Without an object name, the message goes to the GameObject of the first MonoBehaviour
		// from FindObjectsOfType whose type has an instance method of that name, public or not.
		var target = objectName != null ? GameObject.Find (objectName)
			: ((MonoBehaviour[])UnityEngine.Object.FindObjectsOfType (typeof(MonoBehaviour)))
				.Where (b => b.GetType ().GetMethod (handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
				.Select (b => b.gameObject).FirstOrDefault ();
		if (target == null)
			Console.WriteLine ("nothing on screen answers " + handler);
		else
			target.SendMessage (handler);
	}

	static IEnumerable<GameObject> Panels ()
	{
		return Engine.Live.Where (g => g.activeInHierarchy && g.GetComponent<UIPanel> () != null);
	}

	static void Report ()
	{
		if (Engine.SceneName != shownScene)
			Console.WriteLine ("[scene] " + (shownScene = Engine.SceneName));
		// The names are compared as one joined string, so the same panels in a different order
		// also count as a change.
		string panels = string.Join (", ", Panels ().Select (p => p.name));
		if (panels != shownPanels)
			Console.WriteLine ("[screen] " + (shownPanels = panels));
	}

	/// <summary>Each active panel with its labels' text, sprites' names and sliders' values.</summary>
	static void PrintScreen ()
	{
		foreach (var panel in Panels ()) {
			Console.WriteLine (panel.name);
			PrintWidgets (panel.transform, "");
		}
		foreach (var audio in (AudioSource[])UnityEngine.Object.FindObjectsOfType (typeof(AudioSource)))
			Console.WriteLine ("sound " + audio.gameObject.name + ": " + (audio.isPlaying ? "playing" : "stopped") + (audio.mute ? ", muted" : ""));
	}

	static void PrintWidgets (Transform parent, string path)
	{
		for (int i = 0; i < parent.childCount; i++) {
			var go = parent.GetChild (i).gameObject;
			// An inactive child is skipped along with its subtree. Nested panels are left to
			// PrintScreen's own loop, so nothing prints twice.
			if (!go.activeSelf || go.GetComponent<UIPanel> () != null)
				continue;
			// Paths join names with slashes, for example SoundButton/Label.
			string name = path + go.name;
			var label = go.GetComponent<UILabel> ();
			var sprite = go.GetComponent<UISprite> ();
			var slider = go.GetComponent<UISlider> ();
			if (label != null)
				Console.WriteLine ("  " + name + ": " + label.text.Replace ("\n", "\\n"));
			if (sprite != null)
				Console.WriteLine ("  " + name + " [" + sprite.spriteName + "]");
			if (slider != null)
				Console.WriteLine ("  " + name + " = " + slider.sliderValue.ToString ("0.00", CultureInfo.InvariantCulture));
			PrintWidgets (go.transform, name + "/");
		}
	}
}
