/*
 * Stores AllTime in the player data without firing any event, so readers only see it the next time
 * they look.
 */
using System.Collections.Generic;
using Shark;

// 神陵 Boss 宝箱: 总时长
public class GC_SLBossBoxTimeHandler
{
	public static void Execute(object msg)
	{
		GC_SLBossBoxTime vMsg = msg as GC_SLBossBoxTime;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.SLBossAllTime = vMsg.AllTime;
	}
}
