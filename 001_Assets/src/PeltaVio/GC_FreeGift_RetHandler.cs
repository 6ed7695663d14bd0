/*
 * Replaces the stored free gift list with the server's list and fires Event_ShopRedPoint so shop
 * red points update.
 */
using Games.GlobeDefine;
using Shark;

public class GC_FreeGift_RetHandler
{
	public static void Execute(object msg)
	{
		GC_FreeGift_Ret gC_FreeGift_Ret = msg as GC_FreeGift_Ret;
		if (gC_FreeGift_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.FreeGiftList = gC_FreeGift_Ret.GiftList;
		CEventManager.Instance.FireEvent(EEventType.Event_ShopRedPoint);
	}
}
