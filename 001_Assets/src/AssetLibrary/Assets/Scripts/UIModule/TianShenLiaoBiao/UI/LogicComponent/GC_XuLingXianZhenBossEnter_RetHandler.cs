/*
 * On a boss-enter message, passes its countdown to listeners and then fires a tip event.
 */
using UnityEngine;
using Shark;
using GameCore;
public class GC_XuLingXianZhenBossEnter_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XuLingXianZhenBossEnter tempMessage = msg as GC_XuLingXianZhenBossEnter;
        if (tempMessage == null)
        {
            return;
        }
        // Without a countdown in the message, neither event fires. With one, the countdown event
        // comes before the tip event.
        if (tempMessage.CountDownSpecified)
        {
            CEventManager.Instance.FireEvent<long>(EEventType.Event_XuLingXianZhenBossEnter, tempMessage.CountDown);
            CEventManager.Instance.FireEvent(EEventType.Event_XuLingXianZhenBossEnterTip);
        }
    }
}
