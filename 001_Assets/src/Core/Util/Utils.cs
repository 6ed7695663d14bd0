using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Small helpers shared by the UIs: units and number texts (萬, 億 ...), level and time texts, colours written as hex,
/// lists read from table columns without their unused (-1) entries.
/// </summary>
public partial class Utils
{
	// units that follow a number ("3" + Utils.Day)
	public static string Day = "天";
	public static string Hour = "小時";
	public static string Minute = "分鐘";
	public static string Second = "秒";
	public static string Hour2 = "時";
	public static string Minute2 = "分";
	public static string Ji = "級";

	// format strings for a number in ten-thousands, ten-millions, hundred-millions ...
	public static string Wan = "{0}萬";
	public static string DorveraWan = "{0}千萬";
	public static string Yi = "{0}億";
	public static string WanYi = "{0}萬億";
	public static string YiYi = "{0}億億";

	// levels above this are peak levels, shown counted from it
	private const int DianFengLevel = 350;
	private static string DianFeng = "巔峰";

	// unused entries of a table's list columns
	private const int DefaultListValue = -1;

	// "FF5D6B" or "FF5D6BFF" (callers also pass it as NGUI's colour code, "[2D303C]")
	public static Color GetColorByString(string strColor)
	{
		strColor = strColor == null ? null : strColor.Trim('[', ']');
		if (string.IsNullOrEmpty(strColor) || (strColor.Length != 6 && strColor.Length != 8))
		{
			return Color.white;
		}
		int r = int.Parse(strColor.Substring(0, 2), NumberStyles.HexNumber);
		int g = int.Parse(strColor.Substring(2, 2), NumberStyles.HexNumber);
		int b = int.Parse(strColor.Substring(4, 2), NumberStyles.HexNumber);
		int a = strColor.Length == 8 ? int.Parse(strColor.Substring(6, 2), NumberStyles.HexNumber) : 255;
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}

	// bColorName: the colour of the item quality (int)fParam (strColor is not read); otherwise strColor with alpha fParam
	public static Color GetColorByString(string strColor, bool bColorName, float fParam = 1f)
	{
		if (bColorName)
		{
			return GetColorByString(GetItemNameColor((int)fParam));
		}
		Color color = GetColorByString(strColor);
		if (strColor != null && strColor.Length == 6)
		{
			color.a = fParam;
		}
		return color;
	}

	// bAddSpace: the level stands with a space on each side, to sit inside a sentence (ChatManager system text)
	public static string GetLvlString(int nLevel, bool bIsNeedPrefix = false, bool bAddSpace = false)
	{
		string levelText;
		if (nLevel > DianFengLevel)
		{
			levelText = bIsNeedPrefix ? DianFeng + (nLevel - DianFengLevel) : (nLevel - DianFengLevel).ToString();
		}
		else
		{
			levelText = nLevel.ToString();
		}
		return bAddSpace ? " " + levelText + " " : levelText;
	}

	public static string GetExpString(long nExp)
	{
		if (nExp >= 100000000)
		{
			return string.Format(Yi, nExp / 100000000f);
		}
		if (nExp >= 10000000)
		{
			return string.Format(DorveraWan, nExp / 10000000f);
		}
		if (nExp >= 10000)
		{
			return string.Format(Wan, nExp / 10000f);
		}
		return nExp.ToString();
	}

	// whole units only
	public static string GetExpStringNoDot(long nExp)
	{
		if (nExp >= 100000000)
		{
			return string.Format(Yi, nExp / 100000000);
		}
		if (nExp >= 10000)
		{
			return string.Format(Wan, nExp / 10000);
		}
		return nExp.ToString();
	}

	// bDecimal: one decimal place on 萬 and 億
	public static string GetHpString(long nValue, bool bDecimal = false)
	{
		if (nValue >= 100000000)
		{
			return bDecimal ? string.Format(Yi, (nValue / 100000000f).ToString("f1")) : string.Format(Yi, nValue / 100000000);
		}
		if (nValue >= 10000)
		{
			return bDecimal ? string.Format(Wan, (nValue / 10000f).ToString("f1")) : string.Format(Wan, nValue / 10000);
		}
		return nValue.ToString();
	}

	public static string GetBigValueString(long lValue)
	{
		if (lValue >= 10000000000000000L)
		{
			return string.Format(YiYi, lValue / 10000000000000000L);
		}
		if (lValue >= 100000000L)
		{
			return string.Format(Yi, lValue / 100000000L);
		}
		if (lValue >= 10000L)
		{
			return string.Format(Wan, lValue / 10000L);
		}
		return lValue.ToString();
	}

	public static string GetBigValueStringWithF2(long lValue)
	{
		if (lValue >= 100000000L)
		{
			return string.Format(Yi, (lValue / 100000000.0).ToString("f2"));
		}
		if (lValue >= 10000L)
		{
			return string.Format(Wan, (lValue / 10000.0).ToString("f2"));
		}
		return lValue.ToString();
	}

	public static string GetBigValueStringByRank(long lValue)
	{
		return GetBigValueStringWithF2(lValue);
	}

	public static string GetCombatString(long combatNum)
	{
		if (combatNum >= 100000000)
		{
			return string.Format(Yi, ((combatNum / 100000) / 1000f).ToString("N3"));
		}
		if (combatNum >= 100000)
		{
			return string.Format(Wan, (((int)(combatNum / 100)) / 100f).ToString("N2"));
		}
		return combatNum.ToString();
	}

	public static string GetDamageString(long lDamage)
	{
		return GetHpString(lDamage, true);
	}

	// a time left in milliseconds as "1天2小時3分鐘4秒", leading zero units left out
	public static string GetTimeStrByMilSec(long lMilSec)
	{
		if (lMilSec < 0)
		{
			lMilSec = 0;
		}
		TimeSpan span = TimeSpan.FromMilliseconds(lMilSec);
		StringBuilder sb = new StringBuilder();
		if (span.Days > 0)
		{
			sb.Append(span.Days).Append(Day);
		}
		if (span.Days > 0 || span.Hours > 0)
		{
			sb.Append(span.Hours).Append(Hour);
		}
		if (span.Days > 0 || span.Hours > 0 || span.Minutes > 0)
		{
			sb.Append(span.Minutes).Append(Minute);
		}
		sb.Append(span.Seconds).Append(Second);
		return sb.ToString();
	}

	// the list's used entries, in a pooled list: give it back with RejectDefaultRecycleList
	public static List<int> RejectDefaultOnList(List<int> list)
	{
		List<int> result = MyListPool<int>.Get();
		if (list != null)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != DefaultListValue)
				{
					result.Add(list[i]);
				}
			}
		}
		return result;
	}

	public static void RejectDefaultRecycleList(List<int> list)
	{
		MyListPool<int>.Recycle(list);
	}

	// places that name their item show type here
	public enum ItemShowType
	{
		BaiWan,
		parentHongBaoPanel,
		PayGiftPack,
	}

	public static int GetBitNumOfItemShowTypeList(ItemShowType type)
	{
		return GetBitNumOfItemShowTypeList((int)type);
	}

	// Which parts of an item cell a place shows (bits of UIItemCtrl's ItemOfShowType / EItemQualityCompenent ...).
	// The game's show-type table is not in the tree: every place shows every part.
	public static int GetBitNumOfItemShowTypeList(int nShowTypeId)
	{
		return ~0;
	}

	// item border sprite of a quality
	public static string GetItemQualityContent(int nQuality)
	{
		if (nQuality > 0 && nQuality < 10)
		{
			return "public_quality_" + nQuality;
		}
		return "common_border_0";
	}
}
