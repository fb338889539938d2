// Stand-in for Prime31's Etcetera plug-in: native alerts and toasts, printed as the player would see
// them. The host taps a button of the open alert with Tap.
using System;

public static class EtceteraAndroid
{
	static string[] buttons;

	public static void showAlert (string title, string message, string positiveButton)
	{
		showAlert (title, message, positiveButton, null);
	}

	public static void showAlert (string title, string message, string positiveButton, string negativeButton)
	{
		buttons = negativeButton == null ? new[] { positiveButton } : new[] { positiveButton, negativeButton };
		Console.WriteLine ("[alert] " + title + ": " + message + " [" + string.Join ("] [", buttons) + "]");
	}

	public static void showToast (string text, bool useShortDuration)
	{
		Console.WriteLine ("[toast] " + text);
	}

	/// <summary>Taps the open alert's button of that title; false when no alert has it.</summary>
	public static bool Tap (string button)
	{
		if (buttons == null || Array.IndexOf (buttons, button) < 0)
			return false;
		buttons = null;
		EtceteraAndroidManager.Raise (button);
		return true;
	}

	internal static void Close ()
	{
		buttons = null;
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	internal static void Raise (string button)
	{
		if (alertButtonClickedEvent != null)
			alertButtonClickedEvent (button);
	}

	internal static void Reset ()
	{
		alertButtonClickedEvent = null;
		EtceteraAndroid.Close ();
	}
}
