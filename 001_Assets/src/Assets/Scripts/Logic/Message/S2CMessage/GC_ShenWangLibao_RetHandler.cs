/*
 * Passes the whole message to UpdateShenWangZhanLingData, then fires the ShenWang ZhanLing update
 * event and the global red point check.
 */
using Shark;
using UnityEngine;
using Spine;


public class GC_ShenWangLibao_RetHandler
{

    public static void Execute(object msg)
    {
        GC_ShenWangLibao_Ret data = msg as GC_ShenWangLibao_Ret;
        if (data == null) return;
        GameManager.gameManager.PlayerDataPool.ShenWangZhanLingData.UpdateShenWangZhanLingData(data);
        CEventManager.Instance.FireEvent(EEventType.Event_ShenWangZhanLingUpdate);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

}
