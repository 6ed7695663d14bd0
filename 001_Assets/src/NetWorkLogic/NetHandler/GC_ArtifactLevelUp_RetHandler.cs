using Shark;

// The answer to an artifact level-up: the artifact's new level and experience are kept and its panel redrawn.
public class GC_ArtifactLevelUp_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ArtifactLevelUp_Ret vMsg = msg as GC_ArtifactLevelUp_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ArtifactData.ArtifactLevelUp(vMsg.vUnit);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_ArtifactLevelUp, vMsg.vUnit.Id);
	}
}
