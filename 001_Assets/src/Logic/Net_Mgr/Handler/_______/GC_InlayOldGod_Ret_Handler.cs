/*
 * Applies a diamond inlay result to GuShen data and refreshes the red points and the bag. It
 * reports the god, component and slot to listeners, plays the inlay effect and closes UIs 662 and
 * 663.
 */
using Shark;
using System;

internal class GC_InlayOldGod_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_InlayOldGod_Ret ret = msg as GC_InlayOldGod_Ret;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.GuShenData.OnInlayDiamondRefresh(ret);
        GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondBagUpdate, null);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondInlayUpdate, ret.GodId, ret.Component, ret.Index, null);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
        // Of the inlay and un-inlay handlers, only this one calls OnInlayDiamondEffect.
        GameManager.gameManager.PlayerDataPool.GuShenData.OnInlayDiamondEffect(ret);
        UIManager.CloseUI(662, true, false, null);
        UIManager.CloseUI(663, true, false, null);
    }
}
