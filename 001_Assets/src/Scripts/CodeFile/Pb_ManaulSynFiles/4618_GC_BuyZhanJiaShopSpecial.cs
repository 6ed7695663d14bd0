/*
 * After a successful special ZhanJia shop purchase, closes UI 595 and refreshes the shop item
 * button. If that UI is not open, nothing happens, not even the refresh.
 */
using Shark;

public class GC_BuyZhanJiaShopSpecialHandler
{
    public static void Execute(object msg)
    {
        GC_BuyZhanJiaShopSpecial GC_BuyZhanJiaShopSpecial = msg as GC_BuyZhanJiaShopSpecial;
        if (GC_BuyZhanJiaShopSpecial == null)
        {
            return;
        }

        if (GC_BuyZhanJiaShopSpecial.Issuccess && UIManager.GetUIByUIInfo(595) != null)
        {
            UIManager.CloseUI(595,true);
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshLSShopItemBtn);
        }
    }
}
