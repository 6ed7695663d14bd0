/*
 * Removes a single GuShen diamond by GUID, rechecks the red point, refreshes the diamond bag and
 * closes UIs 662 and 663. Unlike decompose, it sends no tab red point event and no success event.
 */
using Shark;

internal class GC_DeleteOldGodDiamond_Handler
{
    public static void Execute(object msg)
    {
        GC_DeleteOldGodDiamond ret = msg as GC_DeleteOldGodDiamond;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.GuShenData.DeleteDiamondItem(ret.ItemGuid);
        GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondBagUpdate, null);
        UIManager.CloseUI(662, true, false, null);
        UIManager.CloseUI(663, true, false, null);
    }
}
