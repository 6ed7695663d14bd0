/*
 * Stores the change-job level and stage from the server, then fires Event_UpdateChangeJob so
 * listeners see the new values.
 */
using GameData;

public class GC_ActiveChangeJobHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ActiveChangeJob gC_ActiveChangeJob = msg as Shark.GC_ActiveChangeJob;
		if (gC_ActiveChangeJob == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel = gC_ActiveChangeJob.ProcessingLevel;
		GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage = gC_ActiveChangeJob.ProcessingStage;
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob, null);
		// Stage 2147483647 is int.MaxValue; only level 1 with that stage also calls
		// ChangeSTAfterChangeJob.
		if (gC_ActiveChangeJob.ProcessingLevel == 1 && gC_ActiveChangeJob.ProcessingStage == 2147483647)
		{
			ShenTongPlanUI.ChangeSTAfterChangeJob();
		}
	}
}
