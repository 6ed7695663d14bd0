using System.Collections.Generic;
using System.Text;

/// <summary>
/// A pool of StringBuilders: Get hands out an empty one, Recycle gives it back.
/// </summary>
public static class MyStrBuilder
{
	private static readonly Stack<StringBuilder> m_Pool = new Stack<StringBuilder>();

	public static StringBuilder Get()
	{
		lock (m_Pool)
		{
			if (m_Pool.Count > 0)
			{
				return m_Pool.Pop();
			}
		}
		return new StringBuilder();
	}

	public static void Recycle(StringBuilder sb)
	{
		if (sb == null)
		{
			return;
		}
		sb.Length = 0;
		lock (m_Pool)
		{
			if (!m_Pool.Contains(sb))
			{
				m_Pool.Push(sb);
			}
		}
	}
}
