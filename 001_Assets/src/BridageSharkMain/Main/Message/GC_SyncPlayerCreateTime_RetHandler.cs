/*
 * Parses the player creation time string into the player data pool and reports a role selection
 * event to the SDK.
 */
using Shark;

/// <summary>
/// 服务端同步玩家创建时间
/// </summary>
public class GC_SyncPlayerCreateTime_RetHandler
{
    public static void Execute(object msg)
    {
        GC_SyncPlayerCreateTime retMessage = msg as GC_SyncPlayerCreateTime;

        if (null == retMessage)
        {
            return;
        }

        long time = 0;
        // If the string does not parse as a long, the stored time is left unchanged, but the SDK
        // event below is still sent.
        if (long.TryParse(retMessage.PlayerCreateTime, out time))
        {
            GameManager.gameManager.PlayerDataPool.PlayerCreateTime = time;
        }
        SdkEvent.Dot("EVENT_SELECT_ROLE_SUCCESS");
    }
}
