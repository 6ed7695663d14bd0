/*
 * Stores the ChiJi stage Time and Stage id in PlayerDataPool, then fires
 * Event_UpdateChiJiGameStage with the Time. Listeners can read both values back from the pool.
 */
namespace Shark
{
	public class GC_UpdateChiJiGameStage_Handler
	{
		public static void Execute(object msg)
		{
			GC_UpdateChiJiGameStage gc_UpdateChiJiGameStage = msg as GC_UpdateChiJiGameStage;
			if (gc_UpdateChiJiGameStage == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.ChiJiStageTime = gc_UpdateChiJiGameStage.Time;
			GameManager.gameManager.PlayerDataPool.ChiJiStageId = gc_UpdateChiJiGameStage.Stage;
			CEventManager.Instance.FireEvent<long>(EEventType.Event_UpdateChiJiGameStage, gc_UpdateChiJiGameStage.Time, null);
		}
	}
}
