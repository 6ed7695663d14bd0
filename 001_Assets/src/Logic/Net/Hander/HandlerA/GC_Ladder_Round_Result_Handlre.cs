/*
 * Appends the round result to LadderMatchData, fires Event_UpdateRoundResult and shows UI 357. The
 * result is stored first, so both the event and the UI see it.
 */
using System;

namespace Shark
{
	public class GC_Ladder_Round_Result_Handlre
	{
		public static void Execute(object msg)
		{
			GC_Ladder_Round_Result gc_Ladder_Round_Result = msg as GC_Ladder_Round_Result;
			if (gc_Ladder_Round_Result == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.LadderMatchData.AddLadderRoundResult(gc_Ladder_Round_Result.result);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateRoundResult, null);
			UIManager.ShowUI(357, null, Array.Empty<object>());
		}
	}
}
