using Shark;

// The answer to taking a gem off: the inlay data empties the slot and refreshes the panels that show it.
public class GC_DiamondTakeOff_RetHandler
{
	public static void Execute(object msg)
	{
		GC_DiamondTakeOff_Ret vMsg = msg as GC_DiamondTakeOff_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.InlayData.TakeOff(vMsg);
	}
}
