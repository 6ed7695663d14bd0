using Shark;

// The cross-server activity the player is in (which one, when it ends, the player's side): kept, and its panel redrawn.
public class GC_KuaFuActivityDataHandler
{
	public static void Execute(object msg)
	{
		GC_KuaFuActivityData vMsg = msg as GC_KuaFuActivityData;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.KuaFuActivityData.InitKuaFuActivityData(vMsg.ActivityId, vMsg.EndTime, vMsg.Identity, vMsg.EnergyMushroomTime);
		CEventManager.Instance.FireEvent(EEventType.Event_InitKuaFuActivityPanel);
	}
}
