/*
 * Applies a server grant of JieYuan items. It stores them in player data, rechecks red points and
 * asks equip and bag views to refresh, then announces each item.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class GC_AddJieYuanItem_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_AddJieYuanItem mc = msg as Shark.GC_AddJieYuanItem;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.JieYuanData.AddJieYuanItem(mc.ItemList);
        GameManager.gameManager.UpAndRedPointManager.CheckJieYuanRedPoint();
        //刷新获得数据
        CEventManager.Instance.FireEvent<long>(EEventType.Event_JieYuanRefreshEquipAndBag, 0);

        // Each list entry gives one item tip and one chat message, always reported with a count of
        // 1.
        for (int i = 0; i < mc.ItemList.Count; i++)
        {
            int itemId = mc.ItemList[i].Id;
            MessageTipManager.ShowItemTips(itemId);
            GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_GETITEM, itemId, 1);
        }
    }
}
