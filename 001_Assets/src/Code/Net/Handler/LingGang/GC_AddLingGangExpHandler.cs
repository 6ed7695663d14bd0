/*
 * Assigns the server's experience to LingGang data rather than adding to it, so the message
 * carries the value to store. It then fires the experience event and rechecks LingGang red points.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 玩家获得灵纲经验Handler
/// </summary>
public class GC_AddLingGangExpHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_AddLingGangExp mc = msg as Shark.GC_AddLingGangExp;
        if (mc == null)
            return;


        GameManager.gameManager.PlayerDataPool.LingGangData.LingGangExp = mc.Exp;

        //抛出事件
        CEventManager.Instance.FireEvent(EEventType.Event_AddLingGangExp);

        //通知更新红点状态
        GameManager.gameManager.UpAndRedPointManager.CheckLingGangRedPoint();
    }
}
