using System.Text.RegularExpressions;

/// <summary>
/// Texts about the main player: "#N" becomes the player's name, "#S(text for a man|text for a woman)" the part for the player's sex.
/// </summary>
public partial class StrDictionary
{
	private static readonly Regex m_SexChoice = new Regex(@"#S\(([^|)]*)\|([^)]*)\)");

	public static string GetClientDictionaryString_WithNameSex(int id, params object[] args)
	{
		return GetClientString_WithNameSex(GetClientDictionaryString(id, args));
	}

	public static string GetClientString_WithNameSex(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		string name = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
		bool isWoman = GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2;
		text = text.Replace("#N", name);
		return m_SexChoice.Replace(text, m => isWoman ? m.Groups[2].Value : m.Groups[1].Value);
	}
}
