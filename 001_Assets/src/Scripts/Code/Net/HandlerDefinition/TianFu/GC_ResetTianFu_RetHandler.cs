/*
 * Resets TianFu with the unused point count from the reply and fires Event_TianFuReset. It then
 * reruns the up and red point check and finally fires Event_UpdateTianFu.
 */
using Shark;
using Games;
using Network;
using LitJson;
using Games.GlobeDefine;

public class GC_ResetTianFu_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ResetTianFu_Ret gC_ResetTianFu_Ret = msg as Shark.GC_ResetTianFu_Ret;
		if (gC_ResetTianFu_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TianFuData.ResetTianFu(gC_ResetTianFu_Ret.UnusePoint);
		CEventManager.Instance.FireEvent(EEventType.Event_TianFuReset, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTianFu, null);
	}
}
