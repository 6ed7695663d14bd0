/*
 * Shows tip 3117, applies the bought item to the marry shop data, then raises
 * Event_UpdateMarryShopItemList after the data has changed.
 */
namespace Shark
{
/// <summary>
/// 婚姻商店购买返回
/// </summary>
public class GC_BuyMarryShop_RetHandler {
	public static void Execute(object msg)
	{
		GC_BuyMarryShop vMsg = msg as GC_BuyMarryShop;
		if(vMsg == null)
		{
			return;
		}
        MessageTipManager.ShowTips(3117);
        GameManager.gameManager.PlayerDataPool.MarryBaseData.UpdateMarryShopItem(vMsg.BuyShopData);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryShopItemList);
	}
}
}
