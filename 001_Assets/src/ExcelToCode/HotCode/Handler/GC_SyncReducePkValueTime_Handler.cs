/*
 * Converts the time to ticks by adding the server's seconds value times 10,000,000 to the current
 * server milliseconds times 10,000. For example, 60 s at server time 0 gives 600,000,000.
 */
using System;
using Shark;

public class GC_SyncReducePkValueTime_Handler
{
    public static void Execute(object msg)
    {
        GC_SyncReducePkValueTime data = msg as GC_SyncReducePkValueTime;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.LastReducePkValueTime = data.LastReducePkValueTime * TimeSpan.TicksPerSecond + ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond;
    }
}
