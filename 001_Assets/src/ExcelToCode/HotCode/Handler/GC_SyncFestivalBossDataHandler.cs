/*
 * Hands the festival boss data from the server message to the player data pool.
 */
using Shark;

public class GC_SyncFestivalBossDataHandler
{
    public static void Execute(object msg)
    {
        GC_SyncFestivalBossData data = msg as GC_SyncFestivalBossData;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.SetBossInfo(data.BossData);
    }
}
