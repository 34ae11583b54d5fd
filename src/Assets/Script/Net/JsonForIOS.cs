/*
 * Reads JSON text by scanning, with no parsed tree. GetValue walks the top-level members of the
 * first object and skips each value by quote or bracket depth. It returns a value's raw text, or a
 * string with its quotes and escapes removed. GetArrayJson splits an array's text into elements
 * the same way. A missing key gives an empty string, and the number readers turn that into 0.
 */
using System;
using System.Collections;
using System.Text;

// The billing server's JSON: the pieces AddValueToJson writes, and the keys of the outer object.
public class JsonForIOS
{
	public static string GetJsonData(string fragments)
	{
		// The fragments come with a leading comma, e.g. ",\"a\":1" becomes {"a":1}.
		if (fragments.StartsWith(","))
		{
			fragments = fragments.Substring(1);
		}
		return "{" + fragments + "}";
	}

	public static string GetValue(string json, string key)
	{
		// Text before the first brace is ignored; text with no brace gives an empty string.
		int i = json.IndexOf('{');
		if (i < 0)
		{
			return string.Empty;
		}
		i = SkipSpace(json, i + 1);
		// The scan stops at the first member whose name isn't quoted, or at a missing colon or
		// comma. Keys after that point are not found.
		while (i < json.Length && json[i] == '"')
		{
			int end = SkipValue(json, i);
			string name = ValueText(json.Substring(i, end - i));
			i = SkipSpace(json, end);
			if (i >= json.Length || json[i] != ':')
			{
				break;
			}
			i = SkipSpace(json, i + 1);
			end = SkipValue(json, i);
			// With duplicate keys, the first one wins.
			if (name == key)
			{
				return ValueText(json.Substring(i, end - i));
			}
			i = SkipSpace(json, end);
			if (i >= json.Length || json[i] != ',')
			{
				break;
			}
			i = SkipSpace(json, i + 1);
		}
		return string.Empty;
	}

	public static int GetInt32(string json, string key)
	{
		string value = GetValue(json, key);
		// A missing key and an empty string value both give 0. Text that isn't a number throws
		// from Convert.
		return value == string.Empty ? 0 : Convert.ToInt32(value);
	}

	public static uint GetUInt32(string json, string key)
	{
		string value = GetValue(json, key);
		return value == string.Empty ? 0 : Convert.ToUInt32(value);
	}

	// The elements of the array under key, each as GetValue gives a value.
	public static ArrayList GetArrayJson(string json, string key)
	{
		ArrayList list = new ArrayList();
		string array = GetValue(json, key);
		// A missing key or a value that isn't an array gives an empty list.
		if (!array.StartsWith("["))
		{
			return list;
		}
		int i = SkipSpace(array, 1);
		while (i < array.Length && array[i] != ']')
		{
			int end = SkipValue(array, i);
			list.Add(ValueText(array.Substring(i, end - i)));
			i = SkipSpace(array, end);
			if (i >= array.Length || array[i] != ',')
			{
				break;
			}
			i = SkipSpace(array, i + 1);
		}
		return list;
	}

	static int SkipSpace(string s, int i)
	{
		while (i < s.Length && char.IsWhiteSpace(s[i]))
		{
			i++;
		}
		return i;
	}

	// The index just after the value that starts at i.
	static int SkipValue(string s, int i)
	{
		if (i >= s.Length)
		{
			return i;
		}
		if (s[i] == '"')
		{
			for (i++; i < s.Length; i++)
			{
				// A backslash skips the next character, so an escaped quote doesn't end the
				// string.
				if (s[i] == '\\')
				{
					i++;
				}
				else if (s[i] == '"')
				{
					return i + 1;
				}
			}
			return s.Length;
		}
		if (s[i] == '{' || s[i] == '[')
		{
			int depth = 0;
			while (i < s.Length)
			{
				char c = s[i];
				// Strings inside a nested value are skipped whole, so brackets inside them don't
				// change the depth.
				if (c == '"')
				{
					i = SkipValue(s, i);
					continue;
				}
				if (c == '{' || c == '[')
				{
					depth++;
				}
				else if (c == '}' || c == ']')
				{
					depth--;
					if (depth == 0)
					{
						return i + 1;
					}
				}
				i++;
			}
			return s.Length;
		}
		// A bare value (number, true, null) ends at a comma, a closing bracket or whitespace, e.g.
		// "12 }" gives "12".
		while (i < s.Length && s[i] != ',' && s[i] != '}' && s[i] != ']' && !char.IsWhiteSpace(s[i]))
		{
			i++;
		}
		return i;
	}

	static string ValueText(string raw)
	{
		if (!raw.StartsWith("\""))
		{
			return raw;
		}
		StringBuilder sb = new StringBuilder(raw.Length);
		for (int i = 1; i < raw.Length; i++)
		{
			char c = raw[i];
			if (c == '"')
			{
				break;
			}
			if (c != '\\' || i + 1 >= raw.Length)
			{
				sb.Append(c);
				continue;
			}
			c = raw[++i];
			switch (c)
			{
			case 'n': sb.Append('\n'); break;
			case 'r': sb.Append('\r'); break;
			case 't': sb.Append('\t'); break;
			case 'b': sb.Append('\b'); break;
			case 'f': sb.Append('\f'); break;
			case 'u':
				sb.Append((char)Convert.ToInt32(raw.Substring(i + 1, 4), 16));
				i += 4;
				break;
			default: sb.Append(c); break;
			}
		}
		return sb.ToString();
	}
}
