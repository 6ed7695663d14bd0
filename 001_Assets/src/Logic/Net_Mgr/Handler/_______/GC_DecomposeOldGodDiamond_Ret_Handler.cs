/*
 * Removes the decomposed diamonds, listed by GUID, from GuShen data, refreshes the red points and
 * the diamond bag, signals success and closes UIs 662 and 663.
 */
using Shark;

internal class GC_DecomposeOldGodDiamond_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_DecomposeOldGodDiamond_Ret ret = msg as GC_DecomposeOldGodDiamond_Ret;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.GuShenData.DeleteDiamondItem(ret.GuidList);
        GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondBagUpdate, null);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
        // Of the GuShen diamond handlers shown, only this one fires the decompose success event.
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondDecomposeSuccess, null);
        UIManager.CloseUI(662, true, false, null);
        UIManager.CloseUI(663, true, false, null);
    }
}
