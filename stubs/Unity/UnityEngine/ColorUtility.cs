// Stand-in for UnityEngine.ColorUtility: HTML colour strings.
using System.Globalization;

namespace UnityEngine
{
	public static class ColorUtility
	{
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = Color.white;
			if (string.IsNullOrEmpty(htmlString)) return false;
			// Hex digits are accepted with or without a leading '#', and only a few names are
			// known; Unity reads hex only after '#' and knows more colour names.
			string s = htmlString.StartsWith("#") ? htmlString.Substring(1) : htmlString;
			switch (s.ToLowerInvariant())
			{
				case "red": color = Color.red; return true;
				case "green": color = Color.green; return true;
				case "blue": color = Color.blue; return true;
				case "white": color = Color.white; return true;
				case "black": color = Color.black; return true;
				case "yellow": color = Color.yellow; return true;
				case "grey": case "gray": color = Color.gray; return true;
			}
			uint v;
			if (!uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v)) return false;
			switch (s.Length)
			{
				case 3: color = new Color(((v >> 8) & 0xF) / 15f, ((v >> 4) & 0xF) / 15f, (v & 0xF) / 15f, 1f); return true;
				case 4: color = new Color(((v >> 12) & 0xF) / 15f, ((v >> 8) & 0xF) / 15f, ((v >> 4) & 0xF) / 15f, (v & 0xF) / 15f); return true;
				case 6: color = new Color32((byte)(v >> 16), (byte)(v >> 8), (byte)v, 255); return true;
				case 8: color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v); return true;
			}
			return false;
		}

		public static string ToHtmlStringRGB(Color color)
		{
			Color32 c = color;
			return string.Format("{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
		}

		public static string ToHtmlStringRGBA(Color color)
		{
			Color32 c = color;
			return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", c.r, c.g, c.b, c.a);
		}
	}
}
