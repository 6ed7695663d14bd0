/*
 * Handles the server reply that activates ShouHuangXi: the reply is loaded into ShenShouData, a
 * level-up event fires, then ShenShou red points are rechecked and announced.
 */
using Games.GlobeDefine;

public class GC_ActiveShouHuangXi_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ActiveShouHuangXi_Ret vMsg = msg as Shark.GC_ActiveShouHuangXi_Ret;
		if (vMsg == null)
		{
			return;
		}

		GameManager.gameManager.PlayerDataPool.ShenShouData.InitShouHuangXiData(vMsg);
		CEventManager.Instance.FireEvent(EEventType.Event_ShouHuangXiLevelUp);
		GameManager.gameManager.UpAndRedPointManager.CheckShenShou();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShouRedPoint);
	}
}
