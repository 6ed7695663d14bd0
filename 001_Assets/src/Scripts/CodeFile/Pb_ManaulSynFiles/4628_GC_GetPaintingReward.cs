/*
 * Handles a painting reward response in two modes. Type 1 updates the level and one mission
 * reward. Type 2 syncs the free and paid reward level lists and may open a display of the gained
 * items. Any other Type changes no data, and every type ends by refreshing the reward list, the
 * paint red point and all red points.
 */
using System;
using Shark;

public class GC_GetPaintingRewardHandler
{
    public static void Execute(object msg)
    {
        GC_GetPaintingReward vMsg = msg as GC_GetPaintingReward;
        if (vMsg == null)
        {
            return;
        }

        if (vMsg.Type == 1)
        {
            bool isUp = false;
            // Checked against the old level before SetPaintingLevel overwrites it, so a stored 4
            // with a message 5 gives true.
            if (vMsg.Level > GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaPaintingData.PaintingLevel)
            {
                isUp = true;
            }

            GameManager.gameManager.PlayerDataPool.ZhanJiaData.SetPaintingLevel(vMsg.Level);
            GameManager.gameManager.PlayerDataPool.ZhanJiaData.SetPaintRewData(vMsg.PaintingRewData);

            // The mission item event carries the TabId of the reward that was just set.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePaintMissionItemState,vMsg.PaintingRewData.TabId);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePaintLevelExp, isUp);
            CEventManager.Instance.FireEvent(EEventType.Event_ResortMissionList);
        }
        else if (vMsg.Type == 2)
        {
            GameManager.gameManager.PlayerDataPool.ZhanJiaData.SysRewardLevelList(vMsg.RewardLevelList, vMsg.PayRewardLevelList);

            // The item display opens only for a non-null, non-empty ItemIdList. Its callback
            // passes both the id list and the count list to the show panel.
            if (vMsg.ItemIdList != null && vMsg.ItemIdList.Count>0)
            {
                UIManager.ShowUI(599, delegate (bool bSync, object[] vParam)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitPaintShowPanel, vMsg.ItemIdList, vMsg.ItemNumList);
                });
            }
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePaintRewardList);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckPaintRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }
}
