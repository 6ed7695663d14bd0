/*
 * Fills GuShenData from the OldGodData snapshot in a sync message and rechecks the GuShen red
 * points. It fires no events.
 */
namespace Shark
{
	internal class GC_SyncOldGodData_Handler
	{
		public static void Execute(object msg)
		{
			GC_SyncOldGodData gc_SyncOldGodData = msg as GC_SyncOldGodData;
			if (gc_SyncOldGodData == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.FillGuShenData(gc_SyncOldGodData.OldGodData);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
		}
	}
}
