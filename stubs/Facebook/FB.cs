// Stand-in for the Facebook SDK, a sign-in and Graph service: it signs in the user of its data and
// answers the Graph requests that the game makes from that data, stubs/Facebook/graph.json or the
// file that FB_GRAPH_FILE names. The session is kept on the device, as the SDK keeps its token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod
	{
		GET,
		POST
	}
}

public class FBResult
{
	public string Text { get; private set; }

	public FBResult (string text)
	{
		Text = text;
	}
}

public static class FB
{
	const string SessionKey = "FB_SESSION";
	static JsonNode graph;
	static string userId;

	static JsonNode Graph {
		get {
			if (graph == null) {
				string file = Environment.GetEnvironmentVariable ("FB_GRAPH_FILE");
				using (var data = file != null ? File.OpenRead (file) : typeof(FB).Assembly.GetManifestResourceStream ("graph.json"))
					graph = JsonNode.Parse (data);
			}
			return graph;
		}
	}

	public static bool IsLoggedIn { get { return userId != null; } }

	public static string UserId { get { return userId ?? ""; } }

	/// <summary>Calls back at once, with the session of an earlier login restored.</summary>
	public static void Init (Action onInitComplete, Action<bool> onHideUnity)
	{
		if (PlayerPrefs.GetString (SessionKey) != "")
			userId = PlayerPrefs.GetString (SessionKey);
		onInitComplete ();
	}

	public static void Login (string scope, Action<FBResult> callback)
	{
		userId = (string)Graph ["me"] ["id"];
		PlayerPrefs.SetString (SessionKey, userId);
		Console.WriteLine ("[facebook] logged in as " + Graph ["me"] ["first_name"]);
		callback (new FBResult ("{\"user_id\":\"" + userId + "\"}"));
	}

	public static void Logout ()
	{
		userId = null;
		PlayerPrefs.SetString (SessionKey, "");
		Console.WriteLine ("[facebook] logged out");
	}

	public static void API (string query, Facebook.HttpMethod method, Action<FBResult> callback, Dictionary<string, string> formData = null)
	{
		callback (new FBResult (Answer (query.TrimStart ('/').Split ('?') [0], method, formData).ToJsonString ()));
	}

	static JsonNode Answer (string path, Facebook.HttpMethod method, Dictionary<string, string> form)
	{
		if (!IsLoggedIn)
			return new JsonObject { ["error"] = new JsonObject { ["message"] = "An active access token must be used." } };
		var me = Graph ["me"];
		if (path == "me" && method == Facebook.HttpMethod.GET)
			return new JsonObject {
				["id"] = userId,
				["first_name"] = (string)me ["first_name"],
				["email"] = (string)me ["email"],
				["picture"] = new JsonObject { ["data"] = new JsonObject { ["url"] = (string)me ["picture"] } }
			};
		if (path == "me/friends" && method == Facebook.HttpMethod.GET)
			return new JsonObject { ["data"] = new JsonArray (Graph ["friends"].AsArray ().Select (Friend).ToArray ()) };
		if (path == "me/scores" && method == Facebook.HttpMethod.POST) {
			me ["score"] = int.Parse (form ["score"]);
			Console.WriteLine ("[facebook] score " + form ["score"] + " posted");
			return JsonValue.Create (true);
		}
		if (path == "me/feed" && method == Facebook.HttpMethod.POST) {
			var feed = (me ["feed"] ?? (me ["feed"] = new JsonArray ())).AsArray ();
			feed.Add (form ["message"]);
			Console.WriteLine ("[facebook] posted to the feed: " + form ["message"]);
			return new JsonObject { ["id"] = userId + "_" + feed.Count };
		}
		return new JsonObject { ["error"] = new JsonObject { ["message"] = "Unknown path " + path } };
	}

	/// <summary>A friend as the scores field asks: a friend with no score has no scores field.</summary>
	static JsonNode Friend (JsonNode f)
	{
		var node = new JsonObject { ["id"] = (string)f ["id"] };
		if (f ["score"] != null)
			node ["scores"] = new JsonObject { ["data"] = new JsonArray (new JsonObject {
					["score"] = (int)f ["score"],
					["user"] = new JsonObject { ["name"] = (string)f ["name"], ["id"] = (string)f ["id"] }
				}) };
		return node;
	}

	internal static void Reset ()
	{
		graph = null;
		userId = null;
	}
}
