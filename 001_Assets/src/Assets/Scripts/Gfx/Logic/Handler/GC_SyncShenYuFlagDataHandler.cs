/*
 * Passes the FlagData of a GC_SyncShenYuFlagData message to AddFlagData on the player's
 * ShenYuData.
 */
using Shark;

namespace Shark
{
/// <summary>
/// 神域炫彩奖励
/// </summary>
public class GC_SyncShenYuFlagDataHandler {
	public static void Execute(object msg)
	{
		GC_SyncShenYuFlagData vMsg = msg as GC_SyncShenYuFlagData;
		if(vMsg == null)
		{
			return;
		}
	    GameManager.gameManager.PlayerDataPool.ShenYuData.AddFlagData(vMsg.FlagData);
	}
}
}
