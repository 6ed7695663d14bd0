using Shark;

// The answer to a star-picture boss challenge: the card data keeps the result and the challenge count.
public class GC_StarPicture_Challenge_Handler
{
	public static void Execute(object msg)
	{
		GC_StarPicture_Challenge_Ret vMsg = msg as GC_StarPicture_Challenge_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CardGameData.Challenge(vMsg);
	}
}
