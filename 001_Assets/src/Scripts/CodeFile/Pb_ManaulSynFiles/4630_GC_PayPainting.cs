/*
 * Records the paid painting id, refreshes the buy panel and shows a fixed tip, then runs the paint
 * red point check and the check of all red points.
 */
using Shark;

public class GC_PayPaintingHandler
{
    public static void Execute(object msg)
    {
        GC_PayPainting GC_PayPainting = msg as GC_PayPainting;
        if (GC_PayPainting == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.ZhanJiaData.SysPaintingPayId(GC_PayPainting.PaintingPayId);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePaintBuyPanel);
        MessageTipManager.ShowTips(3117);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckPaintRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }
}
