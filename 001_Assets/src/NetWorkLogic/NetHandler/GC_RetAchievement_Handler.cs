using Shark;

// The player's achievements: the honour data keeps the list and lights the red points of the ones to collect.
public class GC_RetAchievement_Handler
{
	public static void Execute(object msg)
	{
		GC_RetAchievement vMsg = msg as GC_RetAchievement;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.HonorData.AchieveInit(vMsg);
	}
}
