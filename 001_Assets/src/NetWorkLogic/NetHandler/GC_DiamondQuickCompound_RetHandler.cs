using Shark;

// The answer to a quick gem compound: the inlay data takes the result and refreshes the compound panel.
public class GC_DiamondQuickCompound_RetHandler
{
	public static void Execute(object msg)
	{
		GC_DiamondQuickCompound_Ret vMsg = msg as GC_DiamondQuickCompound_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.InlayData.QuickCompound(vMsg);
	}
}
