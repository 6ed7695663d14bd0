/*
 * Fires Event_MergeXianShiBoxBuy whenever the message is a GC_BuyMergeGiftBox, without reading any
 * of its fields.
 */
using Games;
using Games.Global;
using Rangers;
using Shark;
using UnityEngine;
using Ms;
using GameCore;

public class GC_BuyMergeGiftBox_RetHandler
{
    public static void Execute(object msg)
    {
        if (msg is GC_BuyMergeGiftBox)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_MergeXianShiBoxBuy);
        }
    }
}
