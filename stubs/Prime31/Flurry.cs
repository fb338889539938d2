// Stand-in for Prime31's Flurry plug-in, an analytics service, and its toJson helper: each call
// prints one line.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Prime31
{
	public static class FlurryAndroid
	{
		/// <summary>
		/// All three arguments are ignored; the real plug-in opens a Flurry session under apiKey.
		/// </summary>
		public static void onStartSession (string apiKey, bool initializeIAP, bool enableTestAds)
		{
			Console.WriteLine ("[flurry] session started");
		}

		public static void setLogEnabled (bool enable)
		{
			Console.WriteLine ("[flurry] logging " + (enable ? "on" : "off"));
		}

		public static void logEvent (string eventName, bool isTimed)
		{
			Console.WriteLine ("[flurry] " + eventName);
		}

		public static void logEvent (string eventName, Dictionary<string, string> parameters)
		{
			Console.WriteLine ("[flurry] " + eventName + " " + parameters.toJson ());
		}

		public static void onEndSession ()
		{
			Console.WriteLine ("[flurry] session ended");
		}
	}

	public static class JsonExtensions
	{
		public static string toJson (this Dictionary<string, string> obj)
		{
			return JsonSerializer.Serialize (obj);
		}
	}
}
