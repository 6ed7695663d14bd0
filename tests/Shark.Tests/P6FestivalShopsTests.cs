using Shark;
using Xunit;

// 节日商店二、三: while GC_ServerConfig's FestivalShopStart2/3 times run, the festival window (340) shows both shop tabs
// (sub-panels 1609, 1610: the shop page with ShopType 2's and 3's goods); an exchange in shop two sends
// CG_TimeLimitActivity_Ask 8 and the server's count shows one exchange fewer.
[Collection("network")]
public class P6FestivalShopsTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Tabs = "XianYuMainPanel/Scroll View/RightTabBtns/";
	const string Panels = "XianYuMainPanel/PanelContainer/";

	[Fact]
	public void TheSecondAndThirdShopsListTheirGoodsAndExchange()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int bought = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.FestivalShopCopy_Info_ED);
		try
		{
			World.Click(Tabs + "FestivalShop3");
			Assert.True(World.RunUntil(() => World.Find(Panels + "FestivalShop3/Panel/ScrollView/Grid/ShopItem") != null));
			Assert.Equal("节日商店三：用粽子兑换药品", World.Label(Panels + "FestivalShop3/Desc"));
			Assert.Equal("金创药", World.Label(Panels + "FestivalShop3/Panel/ScrollView/Grid/ShopItem/Name"));
			World.Click(Tabs + "FestivalShop2");
			string grid = Panels + "FestivalShop2/Panel/ScrollView/Grid";
			Assert.True(World.RunUntil(() => World.Find(grid) != null && World.Find(grid).transform.childCount == 2));
			Assert.Equal("回城卷", World.Label(grid + "/ShopItem/Name"));
			Assert.Equal("2", World.Label(grid + "/ShopItem/Num"));
			World.Drain();
			World.Click(grid + "/ShopItem/CanBtn");
			string sent;
			do sent = World.Sent("CG_TimeLimitActivity_Ask"); while (!sent.Contains("\"TimeLimitActivityId\":8"));
			Assert.True(World.RunUntil(() => World.Label(grid + "/ShopItem/Num") == "1"));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			World.Send("GC_Sync_MD {\"m_nIdx\":291,\"m_nData\":" + bought + "}");
		}
	}
}
