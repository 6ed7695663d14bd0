using Shark;

// The server's change to the player's cards (gained, broken, levelled): the card data takes it and tells the card UIs.
public class GC_Update_Card_Data_Handler
{
	public static void Execute(object msg)
	{
		GC_Update_Card_Data vMsg = msg as GC_Update_Card_Data;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CardGameData.UpdateCardData(vMsg);
	}
}
