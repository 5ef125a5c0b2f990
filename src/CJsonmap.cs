/*
 * Turns JSON text into nested non-generic collections by walking the parsed token tree
 * recursively: objects become Hashtable, arrays become ArrayList, and every other token yields its
 * raw value.
 */
using System.Collections;
using Newtonsoft.Json.Linq;

/// <summary>
/// JSON 文字列を Hashtable にする（オブジェクトは Hashtable、配列は ArrayList）
/// </summary>
public class CJsonmap {

	public static Hashtable getData(string _json)
	{
		// The cast needs a JSON object at the top: input like "[1]" yields an ArrayList and the
		// cast throws InvalidCastException.
		return (Hashtable)ToObject(JToken.Parse(_json));
	}

	private static object ToObject(JToken _token)
	{
		switch (_token.Type)
		{
			case JTokenType.Object:
				Hashtable table = new Hashtable();
				foreach (JProperty property in ((JObject)_token).Properties())
				{
					table[property.Name] = ToObject(property.Value);
				}
				return table;
			case JTokenType.Array:
				ArrayList list = new ArrayList();
				foreach (JToken item in _token)
				{
					list.Add(ToObject(item));
				}
				return list;
			default:
				// Numbers come back as the parser's own types, so an integer 3 arrives as 3L, as
				// the tests expect.
				return ((JValue)_token).Value;
		}
	}
}
