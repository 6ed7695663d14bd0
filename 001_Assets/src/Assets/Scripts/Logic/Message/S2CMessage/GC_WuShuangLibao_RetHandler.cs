/*
 * Passes the whole message to UpdateWuShuangZhanLingData, then fires the WuShuang ZhanLing update
 * event and the global red point check.
 */
using Shark;
using UnityEngine;
using Spine;


public class GC_WuShuangLibao_RetHandler
{

    public static void Execute(object msg)
    {
        GC_WuShuangLibao_Ret data = msg as GC_WuShuangLibao_Ret;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.ShenWangZhanLingData.UpdateWuShuangZhanLingData(data);
        CEventManager.Instance.FireEvent(EEventType.Event_WuShuangZhanLingUpdate);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

}
