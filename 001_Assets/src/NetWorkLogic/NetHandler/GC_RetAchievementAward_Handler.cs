using Shark;

// The answer to collecting an achievement's award: the honour data marks it collected and clears its red points.
public class GC_RetAchievementAward_Handler
{
	public static void Execute(object msg)
	{
		GC_RetAchievementAward vMsg = msg as GC_RetAchievementAward;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.HonorData.GetAchvReward(vMsg);
	}
}
