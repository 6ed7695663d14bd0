/*
 * RecordDot stores each name with the seconds since startup, repeats included, and reports it as
 * event "QKDot.<name>" with three decimals, e.g. 12.3456 becomes "12.346".
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 启动打点：记下每个启动节点到达的时间
/// </summary>
public class QKDot
{
	private static QKDot s_Instance;

	public static QKDot Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new QKDot();
			}
			return s_Instance;
		}
	}

	private readonly List<KeyValuePair<string, float>> m_Dots = new List<KeyValuePair<string, float>>();

	public void RecordDot(string dotName)
	{
		float time = Time.realtimeSinceStartup;
		m_Dots.Add(new KeyValuePair<string, float>(dotName, time));
		ChanConnector.CustomizedEvent("QKDot." + dotName, time.ToString("F3"), "");
	}
}
