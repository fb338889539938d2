// The start: boots the game and reads the player's commands, one a line, until the input ends or
// the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Host.Boot ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line);
			if (!Host.Execute (line))
				break;
		}
		PlayerPrefs.Save ();
	}
}
