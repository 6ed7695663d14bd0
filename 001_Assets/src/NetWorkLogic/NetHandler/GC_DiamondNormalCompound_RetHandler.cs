using Shark;

// The answer to a normal gem compound: the inlay data takes the result and refreshes the compound panel.
public class GC_DiamondNormalCompound_RetHandler
{
	public static void Execute(object msg)
	{
		GC_DiamondNormalCompound_Ret vMsg = msg as GC_DiamondNormalCompound_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.InlayData.NormalCompound(vMsg);
	}
}
