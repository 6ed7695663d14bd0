/*
 * Raises Event_ShowPuzzleEnd with the message's MissionRoundConfigId and changes nothing else.
 */
namespace Shark
{
	public class GC_ShowPuzzleEndHandler
	{
		public static void Execute(object msg)
		{
			GC_ShowPuzzleEnd vMsg = msg as GC_ShowPuzzleEnd;
			if (vMsg == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_ShowPuzzleEnd, vMsg.MissionRoundConfigId);
		}
	}
}
