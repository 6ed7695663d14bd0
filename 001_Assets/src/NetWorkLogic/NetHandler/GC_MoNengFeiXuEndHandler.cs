using Shark;

// The end of the MoNengFeiXu copy scene: its result panel opens with the rewards.
public class GC_MoNengFeiXuEndHandler
{
	public static void Execute(object msg)
	{
		GC_MoNengFeiXuEnd vMsg = msg as GC_MoNengFeiXuEnd;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CopySceneEndData.OpenMoNengFeiXuEndUI(vMsg);
	}
}
