using System.Collections.Generic;

/// <summary>
/// A pool of lists of T: Get hands out an empty list, Recycle empties it and keeps it for the next Get.
/// </summary>
public static class MyListPool<T>
{
	private static readonly Stack<List<T>> m_Pool = new Stack<List<T>>();

	public static List<T> Get()
	{
		lock (m_Pool)
		{
			if (m_Pool.Count > 0)
			{
				return m_Pool.Pop();
			}
		}
		return new List<T>();
	}

	public static void Recycle(List<T> list)
	{
		if (list == null)
		{
			return;
		}
		list.Clear();
		lock (m_Pool)
		{
			if (!m_Pool.Contains(list))
			{
				m_Pool.Push(list);
			}
		}
	}
}
