using Games.GlobeDefine;

/// <summary>
/// The shop tab state that the shop panels and the shop messages share: the panel that asks for goods
/// (CG_RequestShopGoods / CG_ShopRefresh_Ask) sets the tab it asks for, GCRetShopGoodsHandler routes the answer
/// by it (積分 tab -> Event_ShopJifen, otherwise Event_ShopCheng) and resets it.
/// On a shop window (the points shop, 159) it is the tab bar: the window's tab (積分) hands its shop class to the
/// shop panels (Event_ShopTypeBtnList: ShopJiFenPanel / ShopChengPanel list that class's shop types).
/// </summary>
public class ShopTabLogic : ComponentBase
{
	public static GameDefine_Globe.ShopPanelTabType m_currentTabIndex = GameDefine_Globe.ShopPanelTabType.InvalidTab;

	public GameDefine_Globe.ShopPanelTabType m_Tab = GameDefine_Globe.ShopPanelTabType.JiFenTab;

	public override void Awake()
	{
		CEventManager.Instance.FireEvent(EEventType.Event_ShopTypeBtnList, (int)m_Tab);
	}

	// 物品品质框的图名 (品质 1-6), 其余品质没有框
	public static string GetItemQualityContent(int nQuality)
	{
		if (nQuality > 0 && nQuality < 7)
		{
			return "common_border_" + nQuality;
		}
		return string.Empty;
	}
}
