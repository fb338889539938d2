// Stand-in for Unity's PlayerPrefs: ints and strings kept in a plain text file, one "key = value"
// a line, named by PLAYERPREFS_FILE (default ~/.playerprefs.txt), so that a second start sees them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static bool changed;

		public static string FilePath {
			get {
				return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE")
					?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".playerprefs.txt");
			}
		}

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (FilePath))
						foreach (var line in File.ReadAllLines (FilePath)) {
							int at = line.IndexOf (" = ", StringComparison.Ordinal);
							string value = line.Substring (at + 3);
							values [line.Substring (0, at)] = value.StartsWith ("\"") ? JsonSerializer.Deserialize<string> (value) : (object)int.Parse (value);
						}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			object v;
			return Values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object v;
			return Values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			// Nothing reaches the file until Save or DeleteAll, unlike Unity, which also writes
			// the prefs itself when the application quits.
			changed = true;
		}

		public static void SetString (string key, string value)
		{
			Values [key] = value ?? "";
			changed = true;
		}

		public static void DeleteAll ()
		{
			values = new Dictionary<string, object> ();
			changed = true;
			Save ();
		}

		/// <summary>Writes the file when anything changed since the last save.</summary>
		public static void Save ()
		{
			if (!changed)
				return;
			changed = false;
			File.WriteAllLines (FilePath, Values.OrderBy (p => p.Key, StringComparer.Ordinal)
				.Select (p => p.Key + " = " + (p.Value is string ? JsonSerializer.Serialize ((string)p.Value) : p.Value.ToString ())));
		}
	}
}
