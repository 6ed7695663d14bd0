/*
 * Clears IsLadderMatch and fills the ladder match data from the completion message. It then fires
 * Event_UpdateLadderTargetInfo so listeners read the new target.
 */
namespace Shark
{
	public class LGC_LadderMatchComplete_Handler
	{
		public static void Execute(object msg)
		{
			LGC_LadderMatchComplete lgc_LadderMatchComplete = msg as LGC_LadderMatchComplete;
			if (lgc_LadderMatchComplete == null)
			{
				return;
			}
			GameManager.gameManager.IsLadderMatch = false;
			GameManager.gameManager.PlayerDataPool.FillLadderMatchData(lgc_LadderMatchComplete);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateLadderTargetInfo, null);
		}
	}
}
