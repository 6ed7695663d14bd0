using Shark;

// The end of the XiLian copy scene: its result panel opens with the rewards.
public class GC_XiLianFuBenEndHandler
{
	public static void Execute(object msg)
	{
		GC_XiLianFuBenEnd vMsg = msg as GC_XiLianFuBenEnd;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CopySceneEndData.OpenXiLianFuBenEndUI(vMsg);
	}
}
