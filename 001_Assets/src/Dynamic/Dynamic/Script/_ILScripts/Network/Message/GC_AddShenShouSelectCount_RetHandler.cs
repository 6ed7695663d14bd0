/*
 * Stores the server's select count in ShenShouData, replacing the old value rather than adding to
 * it, then fires the count event and rechecks ShenShou red points.
 */
using Games.GlobeDefine;

public class GC_AddShenShouSelectCount_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_AddShenShouSelectCount_Ret vMsg = msg as Shark.GC_AddShenShouSelectCount_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ShenShouData.ShenShouSelectCount = vMsg.Count;
		CEventManager.Instance.FireEvent(EEventType.Event_AddShenShouSelectCount);
		GameManager.gameManager.UpAndRedPointManager.CheckShenShou();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShouRedPoint);
	}
}
