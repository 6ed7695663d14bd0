/*
 * Adds received GuShen diamonds to player data, rechecks the red point and refreshes the bag. It
 * then shows one tip and one chat line per distinct item id, with its count.
 */
using System.Collections.Generic;
using Shark;

internal class GC_AddOldGodDiamond_Handler
{
    public static void Execute(object msg)
    {
        GC_AddOldGodDiamond ret = msg as GC_AddOldGodDiamond;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.GuShenData.AddDiamondItem(ret);
        GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondBagUpdate, null);
        // Duplicates are counted by id so that repeats merge; for example, ids 5, 5 and 7 give
        // tips for 5 x2 and 7 x1 rather than three separate tips.
        Dictionary<int, int> itemCounts = new Dictionary<int, int>();
        for (int i = 0; i < ret.ItemList.Count; i++)
        {
            int id = ret.ItemList[i].Id;
            if (!itemCounts.ContainsKey(id))
            {
                itemCounts.Add(id, 1);
            }
            else
            {
                itemCounts[id] += 1;
            }
        }
        using (Dictionary<int, int>.Enumerator enumerator = itemCounts.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, int> current = enumerator.Current;
                MessageTipManager.ShowItemTips(current.Key, current.Value);
                GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.get_item, current.Key, current.Value, null);
            }
        }
    }
}
