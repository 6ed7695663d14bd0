/*
 * Stores the server's LadderData and refreshes the ladder red point, then acts on LadderType. Type
 * 1 caches and shows UI 347 and closes all tip windows; type 4 fires the mission update; type 3
 * fires the honor panel update. Any other type does nothing more.
 */
using System;

namespace Shark
{
	public class GC_LadderData_Handler
	{
		public static void Execute(object msg)
		{
			GC_LadderData gc_LadderData = msg as GC_LadderData;
			if (gc_LadderData == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.LadderData = gc_LadderData.Data;
			GameManager.gameManager.UpAndRedPointManager.CheckLadderRedPoint();
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateLadderRedPoint, null);
			int ladderType = gc_LadderData.LadderType;
			if (ladderType != 1)
			{
				if (ladderType != 4)
				{
					if (ladderType == 3)
					{
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateLadderHonorPanel, null);
						return;
					}
				}
				else
				{
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateLadderMission, null);
				}
			}
			else
			{
				UIManager.AddCacheUIInfoToUI(347, 0);
				UIManager.ShowUI(347, null, Array.Empty<object>());
				UIManager.CloseAllTipUI();
			}
		}
	}
}
