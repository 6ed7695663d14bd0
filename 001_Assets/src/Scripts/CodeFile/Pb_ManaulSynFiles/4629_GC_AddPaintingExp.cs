/*
 * Stores the painting experience from the message in the ZhanJia data, then fires the immediate
 * check of all red points.
 */
using Shark;

public class GC_AddPaintingExpHandler
{
    public static void Execute(object msg)
    {
        GC_AddPaintingExp GC_AddPaintingExp = msg as GC_AddPaintingExp;
        if (GC_AddPaintingExp == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.ZhanJiaData.SetPaintingExp(GC_AddPaintingExp.PaintingExp);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }
}
