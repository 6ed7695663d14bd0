/*
 * Writes the returned refine level into the inlay slot given by EquipPoint and SlotIndex, then
 * fires the success and red point events and reruns the diamond red point check.
 */
using Shark;
using UnityEngine;
using Spine;

public class GC_DiamondCuiLian_RetHandler
{

    public static void Execute(object msg)
    {
        GC_DiamondCuiLian_Ret data = msg as GC_DiamondCuiLian_Ret;
        if (data == null) return;


        // This event fires before the level is written, so its listeners still see the old slot
        // value.
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondChaiJieSuccess);
        // A null inlay table or entry skips the write; the later events fire regardless.
        if (GameManager.gameManager.PlayerDataPool.InlayData.m_Data != null)
        {
            if(GameManager.gameManager.PlayerDataPool.InlayData.m_Data[data.EquipPoint] != null)
            {
                GameManager.gameManager.PlayerDataPool.InlayData.m_Data[data.EquipPoint].CuiLianArray[data.SlotIndex] = data.Level;
            }
        }
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondCuiLianSuccess);
        //开启重铸判断镶嵌
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondCuiLianRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckDiamondRedPoint();
    }

}
