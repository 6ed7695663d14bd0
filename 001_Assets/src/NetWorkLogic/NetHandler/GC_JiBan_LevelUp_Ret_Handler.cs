using Shark;

// The answer to a card bond (JiBan) level-up: the card data keeps the bond's new level and refreshes the bond panel.
public class GC_JiBan_LevelUp_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_JiBan_LevelUp_Ret vMsg = msg as GC_JiBan_LevelUp_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CardGameData.UpdateJiBanData(vMsg);
	}
}
