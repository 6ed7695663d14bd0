/*
 * Starts timing on construction and logs the elapsed milliseconds on Dispose, so wrap the timed
 * code in a using block.
 */
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

/// <summary>
/// 看门狗：记录一段流程用了多久，结束时打出来
/// </summary>
public class OcWatchDog : IDisposable
{
	private readonly string m_Name;
	private readonly Stopwatch m_Watch;

	public OcWatchDog(string name)
	{
		m_Name = name;
		m_Watch = Stopwatch.StartNew();
	}

	public void Dispose()
	{
		m_Watch.Stop();
		Debug.Log(string.Format("### OcWatchDog {0}: {1} ms", m_Name, m_Watch.ElapsedMilliseconds));
	}
}
