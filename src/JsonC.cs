/*
 * Walks a parsed System.Text.Json document recursively and turns it into plain objects, so callers
 * keep no JsonElement. The conversion happens inside the using block because the elements are
 * invalid once the document is disposed.
 */
using System.Linq;
using System.Text.Json;

// Objects come back as Dictionary<string, object>, arrays as List<object>, whole numbers as long.
public class JsonC
{
	public static object Deserialize(string text)
	{
		using (JsonDocument doc = JsonDocument.Parse(text))
		{
			return toObject(doc.RootElement);
		}
	}

	private static object toObject(JsonElement e)
	{
		long l;
		switch (e.ValueKind)
		{
		case JsonValueKind.Object:
			// ToDictionary throws on a repeated key, so an object such as {"a":1,"a":2} fails
			// instead of keeping one of the values.
			return e.EnumerateObject().ToDictionary(p => p.Name, p => toObject(p.Value));
		case JsonValueKind.Array:
			return e.EnumerateArray().Select(toObject).ToList();
		case JsonValueKind.String:
			return e.GetString();
		case JsonValueKind.Number:
			// 1 gives 1L, while 1.5, or a number too large for a long such as 1e30, falls through
			// to double.
			return e.TryGetInt64(out l) ? l : (object)e.GetDouble();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}
}
