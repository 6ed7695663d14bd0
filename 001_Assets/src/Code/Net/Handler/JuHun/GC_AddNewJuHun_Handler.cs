/*
 * Applies a server grant of new JuHun units. It adds them to player data, fires the add and
 * red-point events and reruns the full red-point check, then announces each unit.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 新增番降符Handler
/// </summary>
public class GC_AddNewJuHunHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_AddNewJuHun mc = msg as Shark.GC_AddNewJuHun;
        if (mc == null)
        {
            return;
        }

        JuHunData data = GameManager.gameManager.PlayerDataPool.JuHunData;
        data.AddNewJuHun(mc.List);

        //抛出事件
        CEventManager.Instance.FireEvent(EEventType.Event_AddNewJuHun);

        //通知更新红点状态
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJuHunRedPoint);

        //红点逻辑处理
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();

        //播放提示效果
        for (int i = 0; i < mc.List.Count; i++)
        {
            // Each unit is announced by its Id, with one item tip and one chat line counted as 1.
            int itemId = mc.List[i].Id;
            MessageTipManager.ShowItemTips(itemId);
            GameManager.gameManager.ChatManager.AddPersonMessage(Shark.ESystemMessageType.ESMT_GETITEM, itemId, 1);
        }
    }
}
