using Shark;

// An artifact the player has gained: added to the artifact data.
public class GC_AddNewArtifactHandler
{
	public static void Execute(object msg)
	{
		GC_AddNewArtifact vMsg = msg as GC_AddNewArtifact;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ArtifactData.AddNewArtifact(vMsg.Unit);
	}
}
