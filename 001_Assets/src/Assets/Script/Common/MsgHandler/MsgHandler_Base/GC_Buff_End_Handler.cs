/*
 * Removes ended buffs from the player's client impact list by impact id and raises
 * Event_DeleteImpact for each removal. It then re-checks and refreshes PK state even when nothing
 * matched.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
	public class GC_Buff_End_Handler
	{
		public static void Execute(object msg)
		{
			GC_Buff_End gC_Buff_End = msg as GC_Buff_End;
			if (gC_Buff_End == null)
			{
				return;
			}
			List<Games.ImpactModle.ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
			for (int i = 0; i < clientImpactInfo.Count; i++)
			{
				if (clientImpactInfo[i].ImpactId == gC_Buff_End.impactId)
				{
					clientImpactInfo.RemoveAt(i);
					CEventManager.Instance.FireEvent(EEventType.Event_DeleteImpact);
				}
			}
			CEventManager.Instance.FireEvent(EEventType.Event_CheckPkState);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdatePkState);
		}
	}
}
