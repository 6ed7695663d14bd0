using Shark;

// The player's titles and the one worn: the honour data keeps them and refreshes the title panels.
public class GC_RetTitle_Handler
{
	public static void Execute(object msg)
	{
		GC_RetTitle vMsg = msg as GC_RetTitle;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.HonorData.TitleInit(vMsg);
	}
}
