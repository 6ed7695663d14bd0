// Stand-in for NGUI's NGUIText: the text settings of the label being processed, symbol stripping and text measuring.
// There are no fonts here: a glyph is fontSize wide (half that for ASCII), a line fontSize + spacingY high.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified
	}

	public enum SymbolStyle
	{
		None,
		Normal,
		Colored,
		NoOutline
	}

	public static int fontSize = 16;
	public static float fontScale = 1f;
	public static float pixelDensity = 1f;
	public static FontStyle fontStyle = FontStyle.Normal;
	public static Alignment alignment = Alignment.Left;
	public static Color tint = Color.white;
	public static int rectWidth = 1000000;
	public static int rectHeight = 1000000;
	public static int regionWidth = 1000000;
	public static int regionHeight = 1000000;
	public static int maxLines;
	public static bool gradient;
	public static Color gradientBottom = Color.white;
	public static Color gradientTop = Color.white;
	public static bool encoding;
	public static float spacingX;
	public static float spacingY;
	public static bool premultiply;
	public static SymbolStyle symbolStyle;
	public static int finalSize;
	public static float finalSpacingX;
	public static float finalLineHeight;
	public static float baseline;
	public static bool useSymbols;

	public static void Update() { Update(true); }

	/// <summary>
	/// request is ignored here; NGUI uses it to request characters from a dynamic font.
	/// </summary>
	public static void Update(bool request)
	{
		finalSize = Mathf.RoundToInt(fontSize / pixelDensity);
		finalSpacingX = spacingX * fontScale;
		finalLineHeight = (fontSize + spacingY) * fontScale;
	}

	public static float GlyphWidth(char ch)
	{
		float w = ch < 128 ? fontSize * 0.5f : fontSize;
		return (w + spacingX) * fontScale;
	}

	// reads one [symbol] at index; returns false when the text there is not a symbol
	public static bool ParseSymbol(string text, ref int index)
	{
		if (index + 2 >= text.Length || text[index] != '[') return false;
		int close = text.IndexOf(']', index);
		if (close < 0) return false;
		string inner = text.Substring(index + 1, close - index - 1);
		if (!IsSymbol(inner)) return false;
		index = close + 1;
		return true;
	}

	static bool IsSymbol(string s)
	{
		switch (s)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url": case "/t": case "t":
				return true;
		}
		if (s.StartsWith("url=")) return true;
		if (s.Length == 6 || s.Length == 8 || s.Length == 2)
		{
			foreach (char c in s)
				if (!System.Uri.IsHexDigit(c)) return false;
			return true;
		}
		return false;
	}

	public static string StripSymbols(string text)
	{
		if (text == null) return null;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length;)
		{
			int j = i;
			if (ParseSymbol(text, ref j)) { i = j; continue; }
			sb.Append(text[i]);
			i++;
		}
		return sb.ToString();
	}

	// breaks the text into lines no wider than regionWidth
	public static List<string> WrapLines(string text)
	{
		List<string> lines = new List<string>();
		string visible = encoding ? StripSymbols(text) : text;
		foreach (string para in visible.Split('\n'))
		{
			StringBuilder line = new StringBuilder();
			float w = 0f;
			foreach (char c in para)
			{
				float gw = GlyphWidth(c);
				// Lines break at whichever character overflows, not at word boundaries as in NGUI,
				// and regionHeight is never checked.
				if (w + gw > regionWidth && line.Length > 0)
				{
					lines.Add(line.ToString());
					line.Clear();
					w = 0f;
				}
				line.Append(c);
				w += gw;
			}
			lines.Add(line.ToString());
		}
		if (maxLines > 0 && lines.Count > maxLines) lines.RemoveRange(maxLines, lines.Count - maxLines);
		return lines;
	}

	public static Vector2 CalculatePrintedSize(string text)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		List<string> lines = WrapLines(text);
		float maxW = 0f;
		foreach (string l in lines)
		{
			float w = 0f;
			foreach (char c in l) w += GlyphWidth(c);
			if (w > maxW) maxW = w;
		}
		return new Vector2(maxW, lines.Count * (fontSize + spacingY) * fontScale - spacingY * fontScale);
	}

	public static bool WrapText(string text, out string finalText) { return WrapText(text, out finalText, false); }

	/// <summary>
	/// keepCharCount is ignored here; NGUI uses it to break lines without changing the number of
	/// characters.
	/// </summary>
	public static bool WrapText(string text, out string finalText, bool keepCharCount)
	{
		List<string> all = WrapLines(text);
		finalText = string.Join("\n", all);
		return maxLines <= 0 || all.Count <= maxLines;
	}

	public static string EncodeColor(Color c)
	{
		Color32 c32 = c;
		return string.Format("{0:X2}{1:X2}{2:X2}", c32.r, c32.g, c32.b);
	}

	public static string EncodeColor(string text, Color c) { return "[c][" + EncodeColor(c) + "]" + text + "[-][/c]"; }

	public static Color ParseColor(string text, int offset)
	{
		int r = System.Convert.ToInt32(text.Substring(offset, 2), 16);
		int g = System.Convert.ToInt32(text.Substring(offset + 2, 2), 16);
		int b = System.Convert.ToInt32(text.Substring(offset + 4, 2), 16);
		return new Color(r / 255f, g / 255f, b / 255f);
	}
}
