/*
 * Handles the server's pray-activity reply. It first feeds the whole message into the player's
 * ActivityPrayData, then branches on Action to tell the UI what changed through CEventManager
 * events. A single draw and a ten draw also post one chat system message per returned item id. For
 * the ten draw, the reward list goes to the open UI_ActivityPray panel together with a score
 * looked up from the FB_ActivityPray table; when that panel is not open, it goes to a separate
 * draw-ten event instead. Every reply that passes the type check ends with a red-point refresh
 * event.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.Item;

public class GC_ActivityPray_RetHandler
{
    /// <summary>
    /// Called with the raw message; anything that is not a GC_ActivityPray_Ret is ignored.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_ActivityPray_Ret vMsg = msg as GC_ActivityPray_Ret;

        if (null == vMsg)
        {
            return;
        }


        // The data pool is updated before any event fires, so listeners of the events below read
        // the new state.
        GameManager.gameManager.PlayerDataPool.ActivityPrayData.UpdateDataByMessage(vMsg);

        if ((int)EActivityPrayActionType.SyncData == vMsg.Action)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ActivityPrayRecordUpdate);
        }
        else if ((int)EActivityPrayActionType.ClickBtnOne == vMsg.Action)
        {
            // A single draw reads only index 0 of ItemId and ItemNum, so both lists must hold at
            // least one entry for this action.
            CItem vItem = new CItem();
            vItem.ItemId = vMsg.ItemId[0];
            vItem.ItemCount = vMsg.ItemNum[0];

            CEventManager.Instance.FireEvent<CItem>(EEventType.Event_ActivityPrayDrawOne, vItem);

            //全服广播
            for (int i = 0; i < vMsg.ItemId.Count; i++)
            {
                // Each item id is posted with a count of 1, whatever its ItemNum.
                GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.Message_ActivityPray, vMsg.ItemId[i], 1);
            }

        }
        else if ((int)EActivityPrayActionType.ClickBtnTen == vMsg.Action)
        {
            // ItemId and ItemNum are read by the same index, so ItemNum must be at least as long
            // as ItemId.
            List<CItem> vItemList = MyListPool<CItem>.Get();
            vItemList.Clear();

            List<int> vNumlist = MyListPool<int>.Get();

            for (int i = 0; i < vMsg.ItemId.Count; i++)
            {
                CItem vItem = new CItem();
                vItem.ItemId = vMsg.ItemId[i];
                vItem.ItemCount = vMsg.ItemNum[i];
                vItemList.Add(vItem);

                // One zero is added per item, so the number list stays parallel to the item list.
                vNumlist.Add(0);
            }

            // Which event fires depends on whether the pray panel is currently open.
            if (null != UIManager.GetUIByUIInfo((int)EUIType.UI_ActivityPray))
            {
                int iScore = 0;
                int iWorldLv = GameManager.gameManager.ServerCfg.ActivityPrayWorldLevel;
                // The first row in enumeration order wins if its TriggerId matches the server's
                // activity id and WorldLvMin..WorldLvMax (inclusive) contains the world level. Its
                // PrayScore times PrayManyTime becomes the score; for example, 10 and 10 give 100.
                // If no row matches, the score stays 0.
                Dictionary<int, FB_ActivityPray>.Enumerator itr = FB_ActivityPrayProvider.Instance.GetData().GetEnumerator();
                while (itr.MoveNext())
                {
                    if (itr.Current.Value.TriggerId != GameManager.gameManager.ServerCfg.ActivityPrayActivityId)
                    {//对应同一个活动ID
                        continue;
                    }

                    if (iWorldLv < itr.Current.Value.WorldLvMin || iWorldLv > itr.Current.Value.WorldLvMax)
                    {//对应世界等级区间
                        continue;
                    }

                    iScore = itr.Current.Value.PrayScore * itr.Current.Value.PrayManyTime;
                    break;
                }

                CEventManager.Instance.FireEvent<List<CItem>, List<int>, int, bool>(EEventType.Event_InitActivityPrayShowPanel, vItemList, vNumlist, iScore, true);
            }
            else
            {
                CEventManager.Instance.FireEvent<List<CItem>>(EEventType.Event_ActivityPrayDrawTen, vItemList);
            }

            //全服广播
            for (int i = 0; i < vMsg.ItemId.Count; i++)
            {
                GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.Message_ActivityPray, vMsg.ItemId[i], 1);
            }

        }
        else if ((int)EActivityPrayActionType.ExChangeShop == vMsg.Action)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ActivityPrayShopUpdate);
        }

        // Fires for every action, including values that match none of the branches above.
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
    }

}
