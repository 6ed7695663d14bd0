using Shark;

// The answer to lighting a star of a star picture: the card data keeps the lit stars and refreshes the chapter.
public class GC_StarPicture_Lighten_Handler
{
	public static void Execute(object msg)
	{
		GC_StarPicture_Lighten_Ret vMsg = msg as GC_StarPicture_Lighten_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CardGameData.Lighten(vMsg);
	}
}
