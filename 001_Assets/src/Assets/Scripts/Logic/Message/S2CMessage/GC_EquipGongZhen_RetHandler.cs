/*
 * Writes the returned resonance level at the slot index held in gongzhenIndex; the message carries
 * no index, so that field must already be set. It then calls GetGongZhenAllLevel and fires the
 * success and red point events.
 */
using Shark;
using UnityEngine;
using Spine;


public class GC_EquipGongZhen_RetHandler
{

    public static void Execute(object msg)
    {
        GC_EquipGongZhen_Ret data = msg as GC_EquipGongZhen_Ret;
        if (data == null) return;
        int GongZhenindex = GameManager.gameManager.PlayerDataPool.m_inlayData.gongzhenIndex;
        GameManager.gameManager.PlayerDataPool.m_inlayData.GongZhenLevelList[GongZhenindex] = data.EquipGongZhenLevel;
        // Runs after the write, so it works from the new level.
        GameManager.gameManager.PlayerDataPool.m_inlayData.GetGongZhenAllLevel();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondGongZhenSuccess);
        GameManager.gameManager.UpAndRedPointManager.CheckDiamondRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondGongZhenRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondRedPoint);
    }

}
