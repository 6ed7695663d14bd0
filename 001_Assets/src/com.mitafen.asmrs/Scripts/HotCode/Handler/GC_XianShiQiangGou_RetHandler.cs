/*
 * Forwards the XianShiQiangGou reply's index, item id list and item count list to listeners as
 * received; nothing is stored locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shark;
using Games.GlobeDefine;


public class GC_XianShiQiangGou_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XianShiQiangGou_Ret data = msg as GC_XianShiQiangGou_Ret;
        if (null == data)
        {
            return;
        }
        CEventManager.Instance.FireEvent<int, List<int>, List<int>>(EEventType.Event_XianShiQiangGouItem, data.Index, data.ItemIdList, data.ItemCountList);
    }
}
