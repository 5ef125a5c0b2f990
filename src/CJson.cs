using System.Collections;
using Newtonsoft.Json;

/// <summary>
/// Hashtable を JSON 文字列にする
/// </summary>
public class CJson {

	public static string getString(Hashtable _data)
	{
		// Nested Hashtable and ArrayList become JSON objects and arrays.
		return JsonConvert.SerializeObject(_data);
	}
}
