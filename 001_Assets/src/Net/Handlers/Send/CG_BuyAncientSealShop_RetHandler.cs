using Shark;

// 上古封印商店: 购买 nTabId 商品 nCount 个
public class CG_BuyAncientSealShop_RetHandler
{
	public static void Execute(int nTabId, int nCount)
	{
		CG_BuyAncientSealShop msg = new CG_BuyAncientSealShop();
		msg.TabId = nTabId;
		msg.BuyCount = nCount;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
