/// <summary>
/// Removes the cooldown entry given by CDTimeId from the player's cooldown data.
/// </summary>
public class GC_RemoveCDTimeHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_RemoveCDTime gC_RemoveCDTime = msg as Shark.GC_RemoveCDTime;
		if (gC_RemoveCDTime == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CoolDownData.RemoveCdTime(gC_RemoveCDTime.CDTimeId);
	}
}
