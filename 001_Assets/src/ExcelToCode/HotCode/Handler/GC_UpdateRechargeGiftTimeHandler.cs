/*
 * Stores the recharge gift time sent by the server in the player data pool; no event is fired
 * here.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;

public class GC_UpdateRechargeGiftTimeHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateRechargeGiftTime data = msg as GC_UpdateRechargeGiftTime;
        if (null == data)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.RechargeGiftTime = data.Time;
    }
}
