/*
 * Sets the unused TianFu point count from the message and reruns the up and red point check, then
 * fires Event_UpdateTianFu after both are done.
 */
using Shark;
using Games;

public class GC_AddTianFuPointHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_AddTianFuPoint gC_AddTianFuPoint = msg as Shark.GC_AddTianFuPoint;
		if (gC_AddTianFuPoint == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TianFuData.SetUnusePoint(gC_AddTianFuPoint.Point);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTianFu, null);
	}
}
