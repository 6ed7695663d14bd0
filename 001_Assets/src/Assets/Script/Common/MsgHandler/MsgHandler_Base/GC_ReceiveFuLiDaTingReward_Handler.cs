/*
 * Raises Event_ReceiveFuLiDaTingReward for any GC_ReceiveFuLiDaTingReward message; its fields are
 * not read.
 */
using Common;

namespace Shark
{
	public class GC_ReceiveFuLiDaTingReward_Handler
	{
		public static void Execute(object msg)
		{
			if (msg as GC_ReceiveFuLiDaTingReward != null)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ReceiveFuLiDaTingReward);
			}
		}
	}
}
