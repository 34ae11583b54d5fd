using System.Collections;

// A JSON document (the map layout EMap.LoadMap reads): GetData() is its root; a value is reached by key or by position
// in an array, and ToString() gives it as JsonForIOS.GetValue does (strings unquoted, numbers as text).
public class JsonFile
{
	string m_Text;

	public JsonFile(string text)
	{
		m_Text = text;
	}

	public JsonFile GetData()
	{
		return this;
	}

	public JsonFile this[string key]
	{
		get { return new JsonFile(JsonForIOS.GetValue(m_Text, key)); }
	}

	public JsonFile this[int index]
	{
		get { return new JsonFile((string)Elements()[index]); }
	}

	public int Count
	{
		get { return Elements().Count; }
	}

	ArrayList Elements()
	{
		return JsonForIOS.GetArrayJson("{\"v\":" + m_Text + "}", "v");
	}

	public override string ToString()
	{
		return m_Text;
	}
}
