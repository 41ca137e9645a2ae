// Replaces the JSON type of the Unity Socket.IO client asset, on System.Text.Json.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
	static JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	internal JsonNode node;

	public JSONObject (Dictionary<string, string> dic)
	{
		JsonObject o = new JsonObject ();
		foreach (KeyValuePair<string, string> kv in dic) {
			o [kv.Key] = kv.Value;
		}
		node = o;
	}

	internal JSONObject (JsonNode node)
	{
		this.node = node;
	}

	public JSONObject this [string key] {
		get { return new JSONObject (node? [key]); }
	}

	// JSON text: a string value comes with its quotes.
	public override string ToString ()
	{
		return node == null ? "null" : node.ToJsonString (options);
	}
}
