using Shark;

// The end of the experience copy scene: its result panel opens with the rewards.
public class GC_ExpCSUIHandler
{
	public static void Execute(object msg)
	{
		GC_ExpCSUI vMsg = msg as GC_ExpCSUI;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CopySceneEndData.OpenExpCSEndUI(vMsg);
	}
}
