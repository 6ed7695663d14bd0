/*
 * On a GC_XuLingXianZhenBossDead message, fires Event_XuLingXianZhenBossLeave; none of the
 * message's fields are read.
 */
using UnityEngine;
using Shark;
using GameCore;
public class GC_XuLingXianZhenBossDead_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XuLingXianZhenBossDead tempMessage = msg as GC_XuLingXianZhenBossDead;
        if (tempMessage == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_XuLingXianZhenBossLeave);
    }
}
