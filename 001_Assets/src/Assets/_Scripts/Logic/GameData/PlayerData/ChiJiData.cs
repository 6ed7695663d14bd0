/*
 * Rank unpacks a mission value, e.g. 12345 gives day 123 and rank 45. If CheckRefreshTime returns
 * a different day, rank reads 0.
 */
using UnityEngine;
using Shark;

public class ChiJiData
{
	private int m_Rank;

	public int Rank
	{
		get
		{
			int xRankDate = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId) 1263);
			int xRankDateDay = xRankDate / 100;
			int xRankDateDayNow = Shark.TimeCheckHelp.CheckRefreshTime(xRankDateDay, (ERefreshType) 0);
			if (xRankDateDay != xRankDateDayNow)
			{
				m_Rank = 0;
			}
			else
			{
				m_Rank = xRankDate % 100;
			}
			return m_Rank;
		}
		
	}
	
	public ChiJiData()
	{
	}
}
