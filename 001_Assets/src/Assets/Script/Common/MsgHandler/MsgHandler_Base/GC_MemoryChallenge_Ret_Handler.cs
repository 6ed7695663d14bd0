/*
 * Maps a memory challenge reply's OptType to UI work: 0 raises the start event, 1 the end event
 * and 3 the reward update, while 4 closes the reward panel and shows tip 2003127. OptType 2, or
 * any other value, raises nothing, but the memory challenge red point is rechecked after every
 * reply.
 */
namespace Shark
{
	public class GC_MemoryChallenge_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_MemoryChallenge_Ret tGC_MemoryChallenge_Ret = msg as GC_MemoryChallenge_Ret;
			if (tGC_MemoryChallenge_Ret == null)
			{
				return;
			}
			switch (tGC_MemoryChallenge_Ret.OptType)
			{
			case 0:
				CEventManager.Instance.FireEvent(EEventType.Event_OnMemoryChallengeStart);
				break;
			case 1:
				CEventManager.Instance.FireEvent(EEventType.Event_OnMemoryChallengeEnd);
				break;
			case 3:
				CEventManager.Instance.FireEvent(EEventType.Event_OnMemoryChallengeUpdateRewards);
				break;
			case 4:
				UIManager.CloseUI(UIInfo.MemoryChallengeRewardPanel);
				MessageTipManager.ShowTips(2003127);
				break;
			}
			GameManager.gameManager.UpAndRedPointManager.CheckMemoryChallengeRedPoint();
		}
	}
}
