/*
 * Records each non-empty resource path once, in first-seen order: the set rejects repeats and the
 * list keeps the order that RecordedRes exposes, until ClearRecord empties both.
 */
using System.Collections.Generic;

/// <summary>
/// 资源使用记录：加载时把用到的资源路径记下来（统计首包要带哪些资源）。
/// </summary>
public static class ResTool
{
	private static readonly List<string> m_lstRecordRes = new List<string>();
	private static readonly HashSet<string> m_setRecordRes = new HashSet<string>();

	public static List<string> RecordedRes
	{
		get { return m_lstRecordRes; }
	}

	public static void RecordRes(string strPath)
	{
		if (string.IsNullOrEmpty(strPath))
		{
			return;
		}
		if (m_setRecordRes.Add(strPath))
		{
			m_lstRecordRes.Add(strPath);
		}
	}

	public static void ClearRecord()
	{
		m_lstRecordRes.Clear();
		m_setRecordRes.Clear();
	}
}
