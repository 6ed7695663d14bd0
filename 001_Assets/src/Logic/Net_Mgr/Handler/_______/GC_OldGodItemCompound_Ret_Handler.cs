/*
 * Removes the GuShen items used up by compounding, listed by GUID, and signals the equipment
 * compound panel to refresh.
 */
using Shark;

public class GC_OldGodItemCompound_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_OldGodItemCompound_Ret ret = msg as GC_OldGodItemCompound_Ret;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.GuShenData.DeleteGuShenItem(ret.GuidList);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenEquipCompound, null);
    }
}
