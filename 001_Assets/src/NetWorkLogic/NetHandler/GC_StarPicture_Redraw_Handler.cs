using Shark;

// The answer to redrawing a star picture's extra properties: the card data keeps them and refreshes the picture.
public class GC_StarPicture_Redraw_Handler
{
	public static void Execute(object msg)
	{
		GC_StarPicture_Redraw_Ret vMsg = msg as GC_StarPicture_Redraw_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CardGameData.Redraw(vMsg);
	}
}
