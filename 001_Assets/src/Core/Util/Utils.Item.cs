using System.Text;
using Games.GlobeDefine;

/// <summary>
/// Utils for item texts: the colour of a quality (from the colour ids of GlobeVar, read through StrDictionary),
/// the quality's name, step (階) and level texts.
/// </summary>
public partial class Utils
{
	// names of the qualities, by quality (0: none)
	private static readonly string[] s_QualityName = { "", "白色", "綠色", "藍色", "紫色", "橙色", "紅色", "金色", "彩色" };

	// digits as the step texts write them
	private static readonly string[] s_ChineseDigit = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

	private const string Jie = "階";

	// the quality's colour as NGUI's colour tag: "[FFFFFF]" (the name that follows ends it with "[-]")
	public static string GetFellowNameColor(int nQuality)
	{
		return "[" + GetItemNameColor(nQuality) + "]";
	}

	// the quality's colour as hex, "FFFFFF"
	public static string GetItemNameColor(int nQuality)
	{
		int[] colors = GlobeVar.ItemQualityColor;
		if (nQuality < 0 || nQuality >= colors.Length)
		{
			nQuality = 0;
		}
		return StrDictionary.GetClientDictionaryString(colors[nQuality]);
	}

	public static string GetQualityName(int nQuality)
	{
		if (nQuality < 0 || nQuality >= s_QualityName.Length)
		{
			return string.Empty;
		}
		return s_QualityName[nQuality];
	}

	// "三階" (bChinese) or "3階"
	public static string GetStepName(int nStep, bool bChinese = true)
	{
		if (!bChinese)
		{
			return nStep + Jie;
		}
		return GetChineseNumber(nStep) + Jie;
	}

	// 1..99 in Chinese numerals: 十, 十一, 二十, 二十一
	private static string GetChineseNumber(int nNumber)
	{
		if (nNumber < 0 || nNumber >= 100)
		{
			return nNumber.ToString();
		}
		if (nNumber < 10)
		{
			return s_ChineseDigit[nNumber];
		}
		StringBuilder sb = new StringBuilder();
		int nTen = nNumber / 10;
		int nOne = nNumber % 10;
		if (nTen > 1)
		{
			sb.Append(s_ChineseDigit[nTen]);
		}
		sb.Append("十");
		if (nOne > 0)
		{
			sb.Append(s_ChineseDigit[nOne]);
		}
		return sb.ToString();
	}

	// the yuanshen level that a god equipment (神裝) asks for: "元神N級"
	public static string GetShenZhuangLvlString(int nYuanShenLevel)
	{
		return "元神" + nYuanShenLevel + Ji;
	}

	// a goal or reward count of the artifact recognition (神器認主), shortened like the other big numbers
	public static string GetShenQiRenZhuTagString(long lValue)
	{
		return GetBigValueString(lValue);
	}
}
