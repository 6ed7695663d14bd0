/*
 * Fires two events from a rank reply: first the completed season count for the season panel, then
 * the Rank list of LadderPlayerUnit entries.
 */
namespace Shark
{
	public class LGC_RetLadderRank_Handler
	{
		public static void Execute(object msg)
		{
			LGC_RetLadderRank lgc_RetLadderRank = msg as LGC_RetLadderRank;
			if (lgc_RetLadderRank == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent<int>(EEventType.Event_InitLadderSeasionPanel, lgc_RetLadderRank.CompletedSeasonNum, null);
			CEventManager.Instance.FireEvent<global::System.Collections.Generic.List<LadderPlayerUnit>>(EEventType.Event_UpdateLadderRank, lgc_RetLadderRank.Rank, null);
		}
	}
}
