using Shark;

// The answer to inlaying a gem: the inlay data keeps the gem in its slot and refreshes the inlay panel.
public class GC_DiamondInlay_RetHandler
{
	public static void Execute(object msg)
	{
		GC_DiamondInlay_Ret vMsg = msg as GC_DiamondInlay_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.InlayData.Inlay(vMsg);
	}
}
