/*
 * Copies TodayConsumption from a GC_TodayConsumption message into the player data pool,
 * overwriting the earlier value; other types are ignored.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;

public class GC_TodayConsumptionHandler
{
    public static void Execute(object msg)
    {
        GC_TodayConsumption data = msg as GC_TodayConsumption;
        if (null == data) { return; }
        GameManager.gameManager.PlayerDataPool.TodayConsumption = data.TodayConsumption;
    }
}
