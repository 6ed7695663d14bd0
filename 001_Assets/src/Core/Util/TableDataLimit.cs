/*
 * Filters table rows by white and black ID lists kept per limit bit, with one shared instance per
 * T. SetLimitList stores copies of a bit's lists. GetTableDataByLimit merges the lists of every
 * bit set in nLimitType, plus the extra lists, and keeps each row that passes both checks, in
 * input order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 按限制类型筛表数据（只下了首包时有些内容不能显示）：每个限制位（1、2、4 ...）有一份白名单和一份黑名单（ID 列表），
/// GetTableDataByLimit 把 nLimitType 里各位的名单合起来，白名单非空时只留白名单判定为真的，黑名单判定为真的去掉。
/// </summary>
public class TableDataLimit<T>
{
	private static TableDataLimit<T> m_Inst;

	public static TableDataLimit<T> Inst
	{
		get
		{
			if (m_Inst == null)
			{
				m_Inst = new TableDataLimit<T>();
			}
			return m_Inst;
		}
	}

	private readonly Dictionary<int, List<int>> m_dicWhiteList = new Dictionary<int, List<int>>();
	private readonly Dictionary<int, List<int>> m_dicBlackList = new Dictionary<int, List<int>>();

	// 设一个限制位的白名单、黑名单
	public void SetLimitList(int nLimitBit, List<int> lstWhite, List<int> lstBlack)
	{
		m_dicWhiteList[nLimitBit] = lstWhite != null ? new List<int>(lstWhite) : new List<int>();
		m_dicBlackList[nLimitBit] = lstBlack != null ? new List<int>(lstBlack) : new List<int>();
	}

	public List<T> GetTableDataByLimit(List<T> list, Func<T, List<int>, bool> whiteCheck = null, Func<T, List<int>, bool> blackCheck = null,
		int nLimitType = 0, List<int> lstExtraWhite = null, List<int> lstExtraBlack = null)
	{
		if (list == null)
		{
			return null;
		}
		List<int> lstWhite = CollectList(m_dicWhiteList, nLimitType, lstExtraWhite);
		List<int> lstBlack = CollectList(m_dicBlackList, nLimitType, lstExtraBlack);
		List<T> result = new List<T>();
		for (int i = 0; i < list.Count; i++)
		{
			T item = list[i];
			// A row is dropped here only when a white check is given, the merged white list is
			// non-empty and the check fails; with no bits set and no extras, every row passes.
			if (whiteCheck != null && lstWhite.Count > 0 && !whiteCheck(item, lstWhite))
			{
				continue;
			}
			if (blackCheck != null && lstBlack.Count > 0 && blackCheck(item, lstBlack))
			{
				continue;
			}
			result.Add(item);
		}
		return result;
	}

	private static List<int> CollectList(Dictionary<int, List<int>> dic, int nLimitType, List<int> lstExtra)
	{
		List<int> lst = new List<int>();
		foreach (KeyValuePair<int, List<int>> kv in dic)
		{
			// Keys are tested as masks: with nLimitType 5, the lists of bits 1 and 4 are merged,
			// but not those of bit 2.
			if ((nLimitType & kv.Key) != 0)
			{
				lst.AddRange(kv.Value);
			}
		}
		if (lstExtra != null)
		{
			lst.AddRange(lstExtra);
		}
		return lst;
	}
}
