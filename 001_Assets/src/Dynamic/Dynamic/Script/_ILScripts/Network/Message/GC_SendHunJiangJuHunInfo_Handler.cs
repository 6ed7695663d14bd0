/*
 * Updates the free and remaining JuHun counts only for fields the server set, then fires the soul
 * info event; a set daily refresh flag also reruns the full red-point check.
 */
using Games.GlobeDefine;
using Shark;

public class GC_SendHunJiangJuHunInfo_Handler
{
	public static void Execute(object msg)
	{
		GC_SendHunJiangJuHunInfo vMsg = msg as GC_SendHunJiangJuHunInfo;
		if (vMsg == null)
		{
			return;
		}

		// The flag passed to AddSoulCount is true for FreeCount and false for LeftCount.
		if (vMsg.FreeCountSpecified)
		{
			GameManager.gameManager.PlayerDataPool.StarSoulData.AddSoulCount(vMsg.FreeCount, true);
		}
		if (vMsg.LeftCountSpecified)
		{
			GameManager.gameManager.PlayerDataPool.StarSoulData.AddSoulCount(vMsg.LeftCount, false);
		}

		CEventManager.Instance.FireEvent(EEventType.Event_UpdateHunJiangSoulInfo);
		if (vMsg.DaliyRefreshSpecified)
		{
			GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
		}
	}
}
