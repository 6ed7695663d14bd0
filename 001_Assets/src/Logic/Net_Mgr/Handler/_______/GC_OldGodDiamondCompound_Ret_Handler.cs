/*
 * Removes the diamonds used up by compounding, listed by GUID, from GuShen data and tells the
 * diamond compound panel to refresh.
 */
using Shark;

public class GC_OldGodDiamondCompound_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_OldGodDiamondCompound_Ret ret = msg as GC_OldGodDiamondCompound_Ret;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.GuShenData.DeleteDiamondItem(ret.GuidList);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenDiamondCompound, null);
    }
}
