/*
 * Only the message type is checked, and no fields are read. A matching message calls AddRuneHole,
 * then the red points are refreshed.
 */
using UnityEngine;

public class GC_UnLockRuneHoleHandler
{
	public static void Execute(object msg)
	{
		if (!(msg is Shark.GC_UnLockRuneHole))
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.AddRuneHole();
		CEventManager.Instance.FireEvent(EEventType.Event_RuneUpdateRedPoint, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
	}
}
