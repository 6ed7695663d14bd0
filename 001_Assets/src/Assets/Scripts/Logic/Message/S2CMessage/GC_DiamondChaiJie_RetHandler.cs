/*
 * After a disassembly, sets the refine level of one inlay slot to 0, then fires the success and
 * diamond red point events.
 */
using Shark;
using UnityEngine;
using Spine;

//新镶嵌炼化拆解
public class GC_DiamondChaiJie_RetHandler
{

    public static void Execute(object msg)
    {
        GC_DiamondChaiJie_Ret data = msg as GC_DiamondChaiJie_Ret;
        if (data == null) return;

        // If the inlay table or its entry at EquipPoint is null, the write is skipped, but both
        // events still fire.
        if (GameManager.gameManager.PlayerDataPool.InlayData.m_Data != null)
        {
            if (GameManager.gameManager.PlayerDataPool.InlayData.m_Data[data.EquipPoint] != null)
                GameManager.gameManager.PlayerDataPool.InlayData.m_Data[data.EquipPoint].CuiLianArray[data.SlotIndex] = 0;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondChaiJieSuccess);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondRedPoint);
    }

}
