/*
 * Hands each activity time message to ActivityTimeManager.AddActivityTimeDic; messages of any
 * other type are ignored.
 */
using Common;

namespace Shark
{
	public class GC_ActivityTimeHandler
	{
		public static void Execute(object msg)
		{
			GC_ActivityTime gC_ActivityTime = msg as GC_ActivityTime;
			if (gC_ActivityTime == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.ActivityTimeManager.AddActivityTimeDic(gC_ActivityTime);
		}
	}
}
