/*
 * Applies a diamond removal result to GuShen data and refreshes the red points and the bag. Like
 * the inlay handler, it reports the god, component and slot through Event_DiamondInlayUpdate and
 * closes UIs 662 and 663, but it plays no effect.
 */
using Shark;
using System;

internal class GC_UnInlayOldGod_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_UnInlayOldGod_Ret ret = msg as GC_UnInlayOldGod_Ret;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.GuShenData.OnUnInlayDiamondRefresh(ret);
        GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondBagUpdate, null);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondInlayUpdate, ret.GodId, ret.Component, ret.Index, null);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
        UIManager.CloseUI(662, true, false, null);
        UIManager.CloseUI(663, true, false, null);
    }
}
