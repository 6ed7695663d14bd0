/*
 * Handles a successful JianBaoGe result. It fires a general event, then builds a reward list from
 * the reply's item ids and counts, leaving out any item whose FB_CommonItem row is missing or
 * whose ClassID is KuaFu. The list, a parallel list of -1 star values, and a callback that returns
 * both lists to MyListPool are sent through Event_JianBaoGeResult. If the JianBaoGe UI is not
 * open, it is shown first and the event fires from its show callback.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.Item;

public class GC_JianBaoGe_RetHandler
{
    public static void Execute(object msg)
    {
        GC_JianBaoGe_Ret vMsg = msg as GC_JianBaoGe_Ret;

        if (null == vMsg)
        {
            return;
        }

        // Only Result 1 is handled; any other value does nothing.
        if (1 == vMsg.Result)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_JianBaoGe);

            List<int> vStarNum = MyListPool<int>.Get();
            List<CItem> vItemList = MyListPool<CItem>.Get();

            // Invoking this callback returns both pooled lists to MyListPool, so listeners should
            // not keep using the lists after calling it.
            System.Action onCallBack =
                delegate
                {
                    MyListPool<int>.Recycle(vStarNum);
                    MyListPool<CItem>.Recycle(vItemList);
                };
            for (int i = 0; i < vMsg.ItemId.Count; i++)
            {              
                CItem vItem = new CItem();
                FB_CommonItem vCommonData = FB_CommonItemProvider.Instance.GetDataById(vMsg.ItemId[i]);
                if (null != vCommonData)
                {
                    if(vCommonData.ClassID!= (int)EItemClassID.KuaFu)
                    {
                        vItem.ItemId = vMsg.ItemId[i];
                        vItem.ItemCount = vMsg.ItemCount[i];
                        // A -1 is added for each kept item, keeping vStarNum the same length as
                        // vItemList.
                        vStarNum.Add(-1);
                        vItemList.Add(vItem);
                    }
                }

            }

            if (null != UIManager.GetUIByUIInfo((int)EUIType.UI_JianBaoGe))
            {
                CEventManager.Instance.FireEvent<List<CItem>, List<int>>(EEventType.Event_JianBaoGeResult, vItemList, vStarNum, onCallBack);
            }
            else
            {
                // The lambda captures the lists and callback, so they are still reachable when the
                // UI finishes showing.
                UIManager.ShowUI((int)EUIType.UI_JianBaoGe, (bool bSuccess, object[] param) =>
                {
                    CEventManager.Instance.FireEvent<List<CItem>, List<int>>(EEventType.Event_JianBaoGeResult, vItemList, vStarNum, onCallBack);
                });
            }
        }
    }
}
