/*
 * Stores the shop refresh settings from a goods reply in the player data pool. It then broadcasts
 * the goods list under one of two shop events, chosen by the current tab. Three more events
 * follow, each carrying the whole message.
 */
using Games.GlobeDefine;
using Shark;

public class GCRetShopGoodsHandler
{
	public static void Execute(object msg)
	{
		GC_RetShopGoods gC_RetShopGoods = msg as GC_RetShopGoods;
		if (gC_RetShopGoods != null)
		{
			GameManager.gameManager.PlayerDataPool.ShopRefreshType = gC_RetShopGoods.RefreshTimeType;
			GameManager.gameManager.PlayerDataPool.ShopRefreshTime = gC_RetShopGoods.RefreshTime;
			GameManager.gameManager.PlayerDataPool.ShopCanRefreshByHand = gC_RetShopGoods.CanRefreshByHand;
			GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyType = gC_RetShopGoods.HandRefreshMoneyType;
			GameManager.gameManager.PlayerDataPool.ShopRefreshByHandMoneyNum = gC_RetShopGoods.HandRefreshMoneyNum;
			// Any tab value other than JiFenTab, including InvalidTab, sends the list to
			// Event_ShopCheng.
			if (ShopTabLogic.m_currentTabIndex == GameDefine_Globe.ShopPanelTabType.JiFenTab)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ShopJifen, gC_RetShopGoods.GoodsList);
			}
			else
			{
				CEventManager.Instance.FireEvent(EEventType.Event_ShopCheng, gC_RetShopGoods.GoodsList);
			}
			// After this reset, a later reply with no new tab choice goes to Event_ShopCheng.
			ShopTabLogic.m_currentTabIndex = GameDefine_Globe.ShopPanelTabType.InvalidTab;
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateDiamondShopList, gC_RetShopGoods);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardShopRefreshInfo, gC_RetShopGoods);
			CEventManager.Instance.FireEvent(EEventType.Event_UPdateTreasureShopItem, gC_RetShopGoods);
		}
	}
}
