using Shark;
using Xunit;

// 九星神抽 (the festival window's random shop, sub-panel 1616): while GC_ServerConfig's FesRandomShop times run, the
// tab lists the server's goods (ActType 15) and its show item; buying one sends CG_TimeLimitActivity_Ask 15 and the
// reply marks it bought; a refresh with too little YuanBao opens the recharge tip (281).
[Collection("network")]
public class P6RandomShopTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/RandomShopLogic";
	const string Goods = "GC_TimeLimitActivity_Ret {\"RetType\":0,\"ActType\":15,\"m_ShopInfo\":[{\"m_ShopId\":1,\"m_ItemCount\":0,\"m_CountLimit\":1,\"m_ConsumItemId\":102600001,\"m_ConsumNum\":1,\"m_ItemId\":101000001},{\"m_ShopId\":2,\"m_ItemCount\":0,\"m_CountLimit\":-1,\"m_ConsumItemId\":102600001,\"m_ConsumNum\":5,\"m_ItemId\":101000002}],\"m_LimitItem\":[{\"m_ShopId\":3,\"m_ItemCount\":0,\"m_CountLimit\":2,\"m_ConsumItemId\":102600001,\"m_ConsumNum\":2,\"m_ItemId\":101000003}]}";

	[Fact]
	public void TheRandomShopBuysAGoodAndTipsTooFewYuanBao()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		// the role's money as GC_Sync_Coin sets it all, to put back
		string coin = "GC_Sync_Coin {\"m_Money\":" + pool.Money.GetMoneyByType(0) + ",\"m_BindMoney\":" + pool.Money.GetMoneyByType(2)
			+ ",\"m_CardScore\":" + pool.Money.GetMoneyByType(8) + ",\"m_VipLvl\":" + pool.VipLvl + ",\"m_PkValue\":" + pool.PkValue
			+ ",\"m_IsNoTip\":true,\"m_YuanBao\":";
		int yuanBao = pool.Money.GetMoney_YuanBao();
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/RandomShop");
			Assert.True(World.RunUntil(() => World.Find(Page + "/Panel/ScrollView/Grid") != null));
			var goods = World.Find(Page + "/Panel/ScrollView/Grid").transform;
			Assert.Equal(2, goods.childCount);
			Assert.Equal("强化石", World.Label(goods.GetChild(0).gameObject, "Name"));
			Assert.Equal("5", World.Label(goods.GetChild(1).gameObject, "Cost"));
			Assert.True(goods.GetChild(1).Find("NoBuyBtn").gameObject.activeSelf);
			Assert.Contains("剩余次数：2", World.Label(World.Find(Page + "/ShowPanel/Grid").transform.GetChild(0).gameObject, "Remain"));
			World.Drain();
			World.Click(goods.GetChild(0).gameObject, "BuyBtn");
			string sent = World.Sent("CG_TimeLimitActivity_Ask");
			Assert.Contains("\"TimeLimitActivityId\":15", sent);
			Assert.Contains("\"SelectIndex\":1", sent);
			Assert.True(World.RunUntil(() => goods.GetChild(0).Find("YiDuiHuan").gameObject.activeSelf));
			World.Send(coin + "10}");
			World.Click(Page + "/RefreshBtn");
			World.WaitUI(UIInfo.TipRecharge);
			World.Click("TipRecharge/CancelBtn");
		}
		finally
		{
			World.Send(coin + yuanBao + "}");
			World.Send(Goods);
			World.Click("XianYuMainPanel/Close");
		}
	}
}
