/*
 * Wraps lists in an object with one items field so that Unity's JsonUtility, which needs an object
 * at the top level, can read and write them, and it can unwrap such text again. It also builds
 * JSON by hand for a string-to-int dictionary and for adding one property to an object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class JsonHelper
{
	public static List<T> FromJson<T>(string jsonArray)
	{
		jsonArray = WrapArray(jsonArray);
		return FromJsonWrapped<T>(jsonArray);
	}

	public static List<T> FromJsonWrapped<T>(string jsonObject)
	{
		Wrapper<T> wrapper = UnityEngine.JsonUtility.FromJson<Wrapper<T>>(jsonObject);
		return wrapper.items;
	}

	private static string WrapArray(string jsonArray)
	{
		return "{ \"items\": " + jsonArray + "}";
	}

	public static string UnWrapArray(string jsonArray)
	{
		// Strips the compact {"items": prefix, which has no space, then cuts everything from the
		// last closing brace on, so {"items":[1,2]} gives [1,2].
		jsonArray = jsonArray.Replace("{\"items\":", string.Empty);
		int trimIndex = jsonArray.LastIndexOf("}");
		jsonArray = jsonArray.Remove(trimIndex);
		return jsonArray;
	}

	public static string ToJson<T>(List<T> array)
	{
		Wrapper<T> wrapper = new Wrapper<T>();
		wrapper.items = array;
		return UnityEngine.JsonUtility.ToJson(wrapper);
	}

	public static string ToJson<T>(List<T> array, bool prettyPrint)
	{
		Wrapper<T> wrapper = new Wrapper<T>();
		wrapper.items = array;
		return UnityEngine.JsonUtility.ToJson(wrapper, prettyPrint);
	}

	public static string ToJson(Dictionary<string, int> dictionary)
	{
		StringBuilder json = new StringBuilder();
		json.Append("{");

		// Keys and Values enumerate in the same order, so index i pairs each key with its own
		// value; an empty dictionary gives {}.
		for (int i = 0; i < dictionary.Keys.Count; ++i)
		{
			json.Append(string.Format("\"{0}\"", dictionary.Keys.ElementAt(i)));
			json.Append(":");
			json.Append(string.Format("{0}", dictionary.Values.ElementAt(i)));

			if (i < dictionary.Keys.Count - 1)
			{
				json.Append(",");
			}
		}

		json.Append("}");

		return json.ToString();
	}

	public static string InsertProperty(string json, string propertyName, string propertyValue)
	{
		string propertyJson = string.Empty;

		StringBuilder sb = new StringBuilder();

		sb.Append(",");
		sb.Append(string.Format("\"{0}\"", propertyName));
		sb.Append(":");
		// The value goes in raw, so a string value must carry its own quotes; the leading comma
		// expects json to hold at least one property already.
		sb.Append(propertyValue);

		propertyJson = sb.ToString();

		int trimIndex = json.LastIndexOf("}");

		var resultJson = json.Insert(trimIndex, propertyJson);

		return resultJson;
	}

	[System.Serializable]
	private class Wrapper<T>
	{
		public List<T> items;
	}
}
