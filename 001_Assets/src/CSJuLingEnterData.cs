/*
 * Keeps one static selected id shared by every instance; constructing any instance resets it to
 * -1.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using Shark;

class CSJuLingEnterData
{
	private static int m_CurSelJuLingEnterId = -1;

	public static int CurSelJuLingEnterId
	{
		get { return m_CurSelJuLingEnterId; }
		set { m_CurSelJuLingEnterId = value; }
	}

	public CSJuLingEnterData()
	{
		CleanUp();
	}

	void CleanUp()
	{
		m_CurSelJuLingEnterId = -1;
	}
}
