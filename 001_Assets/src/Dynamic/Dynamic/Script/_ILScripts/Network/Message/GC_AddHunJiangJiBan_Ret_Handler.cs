/*
 * Merges the reply's JiBan entries into StarSoulData's yoke data and refreshes the star soul tab
 * red point.
 */
using Games.GlobeDefine;
using Shark;

public class GC_AddHunJiangJiBan_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_AddHunJiangJiBan_Ret vMsg = msg as GC_AddHunJiangJiBan_Ret;
		if (vMsg == null)
		{
			return;
		}

		GameManager.gameManager.PlayerDataPool.StarSoulData.AddYokeData(vMsg.JiBanList);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulTabRedPoint);
		// Only the first entry's Id goes with the targeted refresh; a null or empty list skips
		// both info events and the SuiCong check.
		if (vMsg.JiBanList != null && vMsg.JiBanList.Count > 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulInfo, vMsg.JiBanList[0].Id);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulInfo);
			GameManager.gameManager.UpAndRedPointManager.CheckSuiCong();
		}
	}
}
