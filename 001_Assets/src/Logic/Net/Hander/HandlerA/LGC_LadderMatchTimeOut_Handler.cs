/*
 * On a timeout message, clears IsLadderMatch and fires Event_LadderMatchTimeOut, just as OptType
 * 10 does in the match reply handler.
 */
namespace Shark
{
	public class LGC_LadderMatchTimeOut_Handler
	{
		public static void Execute(object msg)
		{
			if (!(msg is LGC_LadderMatchTimeOut))
			{
				return;
			}
			GameManager.gameManager.IsLadderMatch = false;
			CEventManager.Instance.FireEvent(EEventType.Event_LadderMatchTimeOut, null);
		}
	}
}
