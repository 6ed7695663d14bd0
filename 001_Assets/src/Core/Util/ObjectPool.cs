using System.Collections.Generic;

/// <summary>
/// Objects of T made ahead: Init makes the given number, Alloc hands one out (a new one once they are used up).
/// </summary>
public class ObjectPool<T> where T : new()
{
	private readonly Stack<T> m_Free = new Stack<T>();

	public void Init(int nCount)
	{
		m_Free.Clear();
		for (int i = 0; i < nCount; i++)
		{
			m_Free.Push(new T());
		}
	}

	public T Alloc()
	{
		if (m_Free.Count > 0)
		{
			return m_Free.Pop();
		}
		return new T();
	}
}
