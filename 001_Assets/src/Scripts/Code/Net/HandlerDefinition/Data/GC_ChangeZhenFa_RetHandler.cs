/*
 * Handles a ZhenFa change reply. It returns early, with no event, if the player's ZhenFa data or
 * the team manager is missing, and otherwise applies the new id and fires Event_ChangeZhenFa.
 */
using UnityEngine;
using Games;

internal class GC_ChangeZhenFa_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ChangeZhenFa_Ret gC_ChangeZhenFa_Ret = msg as Shark.GC_ChangeZhenFa_Ret;
		if (gC_ChangeZhenFa_Ret == null)
		{
			return;
		}
		ZhenFaData zhenFaData = GameManager.gameManager.PlayerDataPool.ZhenFaData;
		if (zhenFaData == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		// The stored ZhenFa changes only when SelfRequest is specified; otherwise
		// Event_ChangeZhenFa still fires with the data unchanged.
		if (gC_ChangeZhenFa_Ret.SelfRequestSpecified)
		{
			zhenFaData.ChangeZhenFa(gC_ChangeZhenFa_Ret.ZhenFaId);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ChangeZhenFa, null);
	}
}
