// Stand-in for the JSONObject library, handed on to System.Text.Json: read-only access to fields,
// array items and strings; a number prints as its digits.
using System.Text.Json;

public class JSONObject
{
	readonly JsonElement element;

	public JSONObject (string text) : this (JsonDocument.Parse (text).RootElement)
	{
	}

	JSONObject (JsonElement element)
	{
		this.element = element;
	}

	/// <summary>The field of that name, or null when absent.</summary>
	public JSONObject GetField (string name)
	{
		JsonElement value;
		return element.ValueKind == JsonValueKind.Object && element.TryGetProperty (name, out value) ? new JSONObject (value) : null;
	}

	public int Count {
		get { return element.ValueKind == JsonValueKind.Array ? element.GetArrayLength () : 0; }
	}

	public JSONObject this [int index] { get { return new JSONObject (element [index]); } }

	public string str { get { return element.ValueKind == JsonValueKind.String ? element.GetString () : null; } }

	public override string ToString ()
	{
		return element.GetRawText ();
	}
}
