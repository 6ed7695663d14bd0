/*
 * Stores the dream land base data, fires view and red point events chosen by the operation type,
 * and ends with the hunt red point check. The data is stored before the switch, so listeners and
 * the equip lookup read the new values.
 */
using Shark;
using UnityEngine;
using Spine;


public class GC_DreamlandBase_RetHandler
{

    public static void Execute(object msg)
    {
        GC_DreamlandBase_Ret data = msg as GC_DreamlandBase_Ret;
        if (data == null) return;

        GameManager.Instance.PlayerDataPool.ShenWangDianData.UpdateDreamlandBaseData(data.Data);

        // The integer type is cast to DreamLandOpt. A value that matches no case fires no event
        // but still reaches the check at the end.
        var opt = (DreamLandOpt)data.Type;
        switch (opt)
        {
            case DreamLandOpt.Utragene:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangAttrView);
                // Each case passes its own set of four flags to the tab red point event. Every
                // case that fires it sets the last flag; the equip cases don't fire it at all.
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangDetailTabRedPoint, true, false, true, true);
                break;
            case DreamLandOpt.BreakLimit:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangAttrView);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangDetailTabRedPoint, true, false, false, true);
                break;
            case DreamLandOpt.LegendSkin:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangLegendSkillInfo);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangDetailTabRedPoint, false, true, false, true);
                break;
            case DreamLandOpt.Lock:
            case DreamLandOpt.UnLock:
                CEventManager.Instance.FireEvent(EEventType.Event_ShenWangEquipActive);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangDetailTabRedPoint, false, false, true, true);
                break;
            case DreamLandOpt.Equip:
            case DreamLandOpt.UnEquip:
                // Looks up the equip entry by Opt1 and Opt2 after the update, so IsEquip reflects
                // the new state. If no entry is found, only the slot event fires.
                var shenWangDian = GameManager.Instance.PlayerDataPool.ShenWangDianData.GetShenWangEquipData(data.Opt1, data.Opt2);
                if (shenWangDian != null)
                    CEventManager.Instance.FireEvent(EEventType.Event_ShenWangEquiped, data.Opt2, shenWangDian.IsEquip);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangEquipSlot);
                break;
            case DreamLandOpt.AllUnEquip:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangEquipSlot);
                break;
        }

        GameManager.Instance.UpAndRedPointManager.CheckShenWangDianHunt();
    }
}
