using System.Text;
using System.Text.RegularExpressions;
using Shark;

/// <summary>
/// The game's texts by id (table StrDictionary). An id is written as a number or as "#{id}" (the form the server
/// sends in GC_Tips and chat). Arguments fill the text's {0}, {1} ... places. The forms that also put in the main
/// player's name and sex are in StrDictionary.NameSex.cs.
/// </summary>
public partial class StrDictionary
{
	private static readonly Regex m_IdRef = new Regex(@"#\{(\d+)\}");
	private static readonly Regex m_KeyRef = new Regex(@"#\{(\w+)\}");

	private static string GetText(int id)
	{
		FB_StrDictionary data = FB_StrDictionaryProvider.Instance.GetDataById(id);
		if (data == null || data.StrDictionary == null)
		{
			return null;
		}
		return data.StrDictionary;
	}

	private static string Format(string format, object[] args)
	{
		if (args == null || args.Length == 0)
		{
			return format;
		}
		return string.Format(format, args);
	}

	public static string GetClientDictionaryString(int id, params object[] args)
	{
		string dicText = GetText(id);
		if (dicText == null)
		{
			return "#{" + id + "}";
		}
		return Format(dicText, args);
	}

	// the text of the row whose Key is that name
	private static string GetTextByKey(string key)
	{
		foreach (FB_StrDictionary data in FB_StrDictionaryProvider.Instance.ListData)
		{
			if (data.Key == key)
			{
				return data.StrDictionary;
			}
		}
		return null;
	}

	// "#{123}" or "123", or "#{name}" for a row's Key
	public static string GetClientDictionaryString(string id, params object[] args)
	{
		if (string.IsNullOrEmpty(id))
		{
			return string.Empty;
		}
		Match match = m_IdRef.Match(id);
		int nId;
		if (match.Success && match.Index == 0 && match.Length == id.Length)
		{
			return GetClientDictionaryString(int.Parse(match.Groups[1].Value), args);
		}
		if (int.TryParse(id, out nId))
		{
			return GetClientDictionaryString(nId, args);
		}
		match = m_KeyRef.Match(id);
		string keyText = match.Success && match.Index == 0 && match.Length == id.Length ? GetTextByKey(match.Groups[1].Value) : null;
		return Format(keyText ?? id, args);
	}

	// each "#{id}" in a server text becomes the text of that id
	public static string GetServerDictionaryFormatString(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		return m_IdRef.Replace(text, m =>
		{
			string found = GetText(int.Parse(m.Groups[1].Value));
			return found ?? m.Value;
		});
	}
}
