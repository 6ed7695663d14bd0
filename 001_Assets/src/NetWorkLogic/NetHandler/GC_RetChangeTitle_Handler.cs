using Shark;

// The answer to wearing another title: the honour data keeps the worn one and refreshes the title panels.
public class GC_RetChangeTitle_Handler
{
	public static void Execute(object msg)
	{
		GC_RetChangeTitle vMsg = msg as GC_RetChangeTitle;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.HonorData.ChangeTitle(vMsg);
	}
}
