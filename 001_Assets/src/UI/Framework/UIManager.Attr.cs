/*
 * Turns attribute ids and values into display text and colors labels. Percent-type attributes are
 * detected from the enum member's name; their values are stored in ten-thousandths and printed as
 * percentages, while other attributes print as whole numbers. Packed longs carry value*10000 plus
 * the attribute id and are split by division and remainder before formatting. The color helpers
 * pick color prefix strings from ColorManager tables, by quality or by whether an amount is
 * enough. They pass these to SetLabelColor or embed them in text closed with "[-]".
 */
using System;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 界面管理的属性与颜色文字：属性名（字典里以属性编号为键）、属性值文字（百分比类属性的值是万分比，显示成 "12.5%"，
/// 其余显示整数）、"属性值*10000+属性编号" 形式的合成值、按品质 / 够不够给文字上色、属性战斗力。
/// </summary>
public partial class UIManager
{
	/// <summary>属性名：字典里以属性编号为键</summary>
	public static string GetAttrNameById(int nAttrId)
	{
		return StrDictionary.GetClientDictionaryString(nAttrId);
	}

	/// <summary>属性是否按百分比显示（名字里带 PERCENT / RATE 的属性，值为万分比）</summary>
	public static bool IsPercentAttr(EPropertyType eType)
	{
		// A numeric value with no enum member, such as an id cast from a packed value, is never
		// treated as percent. Only defined members go on to the name test.
		if (!Enum.IsDefined(typeof(EPropertyType), eType))
		{
			return false;
		}
		string name = eType.ToString().ToUpperInvariant();
		// The name is upper-cased first. It is percent if it contains PERCENT, PERENT or RATE_, or
		// ends in RATE.
		return name.Contains("PERCENT") || name.Contains("PERENT") || name.EndsWith("RATE") || name.Contains("RATE_");
	}

	/// <summary>属性值的显示文字：百分比类属性 万分比 -> "x.xx%"，其余为整数；nOwnerLevel 为持有者等级（未知时 -1 或 0），不影响数值</summary>
	public static string GetAttrValueTxt(long nValue, EPropertyType eType, int nOwnerLevel = 0)
	{
		if (IsPercentAttr(eType))
		{
			// Converts ten-thousandths to a percent: 1250 / 100 = 12.5 gives "12.5%". The "0.##"
			// format drops trailing zeros, so 1200 gives "12%".
			return (nValue / 100f).ToString("0.##") + "%";
		}
		return nValue.ToString();
	}

	public static string GetAttrValueTxt(double fValue, EPropertyType eType, int nOwnerLevel = 0)
	{
		if (IsPercentAttr(eType))
		{
			return (fValue / 100.0).ToString("0.##") + "%";
		}
		// Non-percent doubles use Math.Round's default round-half-to-even rule, so 2.5 gives "2"
		// and 3.5 gives "4".
		return Math.Round(fValue).ToString();
	}

	/// <summary>带符号的属性值文字："+x" 或 "-x"</summary>
	public static string GetAttrValueStringIncOrDel(long nValue, EPropertyType eType)
	{
		// The sign is written here and the magnitude is formatted separately, so -1250 on a
		// percent attribute gives "-12.5%" and 0 gives "+0".
		if (nValue < 0)
		{
			return "-" + GetAttrValueTxt(-nValue, eType);
		}
		return "+" + GetAttrValueTxt(nValue, eType);
	}

	/// <summary>合成值（属性值*10000+属性编号）的属性值文字</summary>
	public static string GetAttrValueTxtByAttrAndValue(long nAttrAndValue)
	{
		// Split example: 125000012 gives attribute id 12 and value 12500. The value is then
		// formatted by that attribute's type.
		int nAttrId = (int)(nAttrAndValue % 10000);
		long nValue = nAttrAndValue / 10000;
		return GetAttrValueTxt(nValue, (EPropertyType)nAttrId);
	}

	/// <summary>合成值（属性值*10000+属性编号）的属性值文字，属性值为千分比："x.x%"</summary>
	public static string GetThousandAttrValueTxtByAttrAndValue(long nAttrAndValue)
	{
		long nValue = nAttrAndValue / 10000;
		// Only the value part is used, read as per mille: a packed value of 1250012 gives 125,
		// then 12.5, then "12.5%".
		return (nValue / 10f).ToString("0.#") + "%";
	}

	/// <summary>把 "属性值文字" 设到文字上</summary>
	public static void SetLabelProp(UILabel label, int nAttrId, int nValue)
	{
		// An id of -1 means no attribute and clears the label.
		if (nAttrId == -1)
		{
			SetLabel(label, "");
			return;
		}
		SetLabel(label, GetAttrValueTxt(nValue, (EPropertyType)nAttrId));
	}

	/// <summary>一条属性的战斗力：属性值 * 该属性的战力系数（AttrPowerBase 表）</summary>
	public static float GetNewAttrPower(int nValue, int nAttrId)
	{
		FB_AttrPowerBase power = FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId);
		if (power == null)
		{
			return 0f;
		}
		// A missing AttrPowerBase row counts as zero power.
		return (float)nValue * power.Ratio;
	}

	// ---------------- 颜色 ----------------

	/// <summary>颜色转成 "rrggbb"</summary>
	public string GetColorString(Color color)
	{
		// Each channel is scaled to 0-255, rounded, clamped, and written as two lowercase hex
		// digits. For example (1, 0.5, 0) gives 255, 128, 0, which becomes "ff8000".
		int r = Mathf.Clamp(Mathf.RoundToInt(color.r * 255f), 0, 255);
		int g = Mathf.Clamp(Mathf.RoundToInt(color.g * 255f), 0, 255);
		int b = Mathf.Clamp(Mathf.RoundToInt(color.b * 255f), 0, 255);
		return r.ToString("x2") + g.ToString("x2") + b.ToString("x2");
	}

	/// <summary>品质的颜色串 "[rrggbb]"（品质超出范围时取最近的一档）</summary>
	private static string GetQualityColorStr(int nQuality)
	{
		string[] colors = ColorManager.ItemQualityColor;
		if (colors == null || colors.Length == 0)
		{
			return "";
		}
		// Out-of-range qualities are clamped. With 5 colors, -1 uses index 0 and 9 uses index 4. A
		// null entry becomes an empty string.
		int index = Mathf.Clamp(nQuality, 0, colors.Length - 1);
		return colors[index] ?? "";
	}

	/// <summary>按物品品质给文字上色</summary>
	public static void SetLabelColorByQuality(UILabel label, int nQuality)
	{
		SetLabelColor(label, GetQualityColorStr(nQuality));
	}

	/// <summary>一级界面（标题等）上按品质上色</summary>
	public static void Set1stLevelUILabelColorByQuality(UILabel label, int nQuality)
	{
		SetLabelColor(label, GetQualityColorStr(nQuality));
	}

	/// <summary>三级界面（列表、提示）上按品质上色</summary>
	public static void Set3rdLevelUILabelColorByQuality(UILabel label, int nQuality)
	{
		SetLabelColor(label, Get3rdLevelUIColorByQuality(nQuality));
	}

	/// <summary>三级界面上品质的颜色串 "[rrggbb]"，接文字、以 "[-]" 结束</summary>
	public static string Get3rdLevelUIColorByQuality(int nQuality)
	{
		return GetQualityColorStr(nQuality);
	}

	/// <summary>卡牌界面上按卡牌品质上色</summary>
	public static void SetCardUILabelColorByQuality(UILabel label, int nQuality)
	{
		SetLabelColor(label, GetQualityColorStr(nQuality));
	}

	/// <summary>装备附加属性（第 nIndex 条）的颜色：按装备品质与星数</summary>
	public static void SetEquipExAttrColorByQuality(UILabel label, CItem vEquipItem, int nIndex)
	{
		if (label == null || vEquipItem == null)
		{
			return;
		}
		SetLabelColor(label, GameManager.Instance.ColorManager.GetAttrColor(vEquipItem, nIndex));
	}

	/// <summary>够（UIItemNumColor[0]）/ 不够（UIItemNumColor[1]）的颜色串</summary>
	private static string GetEnoughColorStr(bool bEnough)
	{
		string[] colors = ColorManager.UIItemNumColor;
		int index = bEnough ? 0 : 1;
		// A missing table, or one too short for the index, gives an empty string instead of
		// throwing.
		if (colors == null || colors.Length <= index)
		{
			return "";
		}
		return colors[index] ?? "";
	}

	/// <summary>按够不够给文字上色</summary>
	public static void SetLabelColorByEnough(UILabel label, bool bEnough)
	{
		SetLabelColor(label, GetEnoughColorStr(bEnough));
	}

	/// <summary>材料数 "拥有/需要"：拥有数按够不够上色，需要数不上色</summary>
	public static void SetItemNumLabelByTowColor(UILabel label, long nHave, long nNeed)
	{
		if (label == null)
		{
			return;
		}
		string color = GetEnoughColorStr(nHave >= nNeed);
		// Without a color the count is printed plain. Otherwise the color prefix wraps only the
		// owned count and "[-]" closes it, so 3 of 5 becomes color + "3[-]/5". Owning exactly the
		// needed amount counts as enough.
		string have = string.IsNullOrEmpty(color) ? nHave.ToString() : color + nHave + "[-]";
		SetLabel(label, have + "/" + nNeed);
	}
}
