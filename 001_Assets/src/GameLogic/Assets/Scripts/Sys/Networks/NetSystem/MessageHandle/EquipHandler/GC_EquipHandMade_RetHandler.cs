/*
 * Forwards the hand-made equipment result as Event_EquipHandMade, with the result, equipment id
 * and equipment guid in that argument order.
 */
using Shark;

public class GC_EquipHandMade_RetHandler
{
    public static void Execute(object msg)
    {
        GC_EquipHandMade_Ret gC_EquipHandMade_Ret = msg as GC_EquipHandMade_Ret;
        if (gC_EquipHandMade_Ret == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_EquipHandMade, gC_EquipHandMade_Ret.Result, gC_EquipHandMade_Ret.EquipId, gC_EquipHandMade_Ret.EquipGuid);
    }
}
