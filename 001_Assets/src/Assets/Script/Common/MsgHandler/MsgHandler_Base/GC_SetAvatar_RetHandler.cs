/*
 * Applies a fitting change confirmed by the server. FittingManager is updated before the node and
 * view events fire, so listeners see the new FittingId, and tip 8804 is shown last.
 */
using Common;

namespace Shark
{
	public class GC_SetAvatar_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_SetAvatar_Ret tGC_SetAvatar_Ret = msg as GC_SetAvatar_Ret;
			if (tGC_SetAvatar_Ret == null)
			{
				return;
			}
			Singleton<FittingManager>.Instance.UpdateFittingId((EFittingType)tGC_SetAvatar_Ret.FittingType, tGC_SetAvatar_Ret.FittingId);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateFittingNode, tGC_SetAvatar_Ret.FittingType, tGC_SetAvatar_Ret.FittingId);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateFittingView);
			MessageTipManager.ShowTips(8804);
		}
	}
}
