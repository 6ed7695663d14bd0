using System.Collections.Generic;

/// <summary>
/// Marks named stretches of code for the profiler: Begin/End pairs nest. No profiler runs here, so only the open names are kept.
/// </summary>
public static class ProfilerUtil
{
	private static readonly Stack<string> m_OpenSamples = new Stack<string>();

	public static void BeginSample(string name)
	{
		m_OpenSamples.Push(name);
	}

	public static void EndSample()
	{
		if (m_OpenSamples.Count > 0)
		{
			m_OpenSamples.Pop();
		}
	}
}
