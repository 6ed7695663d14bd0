using Shark;
using Xunit;

// 祈福商店 (ActivityPrayShopTip 808): the pray window's ChangeBtn opens it with FB_ActivityPrayShop's goods for the running
// pray (3103); a good's exchange sends CG_ActivityPray_Ask 3 and the server's count of it bought shows one fewer left.
// Ten draws paid for (CG_ActivityPray_Ask 2) open the result window (807) with the ten prizes; its OK closes both.
[Collection("network")]
public class P6PrayShopTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/ActivityPray";
	const string Grid = "ActivityPrayShopTip/ScrollView/Grid";

	[Fact]
	public void ThePrayShopExchangesAGood()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.ActivityPrayPanel);
		try
		{
			Assert.Contains("\"Action\":0", World.Sent("CG_ActivityPray_Ask"));
			World.Click("ActivityPrayPanel/ChangeBtn");
			World.WaitUI(UIInfo.ActivityPrayShopTip);
			Assert.Equal("祈福商店", World.Label("ActivityPrayShopTip/UICommonTitle/Title"));
			var grid = World.Find(Grid).transform;
			Assert.Equal(2, grid.childCount);
			Assert.Equal("10", World.Label(grid.GetChild(0).gameObject, "Price"));
			Assert.Equal("可兑换2次", World.Label(grid.GetChild(1).gameObject, "Remind"));
			Assert.Equal("可兑换5次", World.Label(grid.GetChild(0).gameObject, "Remind"));
			World.Click(grid.GetChild(0).gameObject, "ChangeBtn");
			string sent = World.Sent("CG_ActivityPray_Ask");
			Assert.Contains("\"Action\":3", sent);
			Assert.Contains("\"ActivityId\":3103", sent);
			Assert.True(World.RunUntil(() => World.Label(grid.GetChild(0).gameObject, "Remind") == "可兑换4次"));
			World.Click("ActivityPrayShopTip/UICommonTitle/Close");
			Assert.Null(World.UI(UIInfo.ActivityPrayShopTip));
		}
		finally
		{
			World.Click("ActivityPrayPanel/CloseBtn");
		}
	}

	[Fact]
	public void TenDrawsShowTheirPrizes()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.ActivityPrayPanel);
		try
		{
			Assert.Contains("\"Action\":0", World.Sent("CG_ActivityPray_Ask"));
			// a draw once made with the option set pays without asking again
			bool asks = !GameManager.gameManager.PlayerDataPool.ActivityPrayData.IsOption;
			World.Click("ActivityPrayPanel/Ten/Btn");
			if (asks)
			{
				World.WaitUI(UIInfo.MessageBox);
				World.Click("MessageBox/OKBtn");
			}
			Assert.Contains("\"Action\":2", World.Sent("CG_ActivityPray_Ask"));
			World.WaitUI(UIInfo.ActivityPrayShowPanel);
			Assert.True(World.RunUntil(() => World.Find("ActivityPrayShowPanel/Grid").transform.childCount == 10));
			Assert.Equal("100", World.Label("ActivityPrayShowPanel/Money"));
			Assert.Equal("祈福十次", World.Label("ActivityPrayShowPanel/TenBtn/Label"));
			World.Click("ActivityPrayShowPanel/OkBtn");
			Assert.Null(World.UI(UIInfo.ActivityPrayShowPanel));
		}
		finally
		{
			if (World.UI(UIInfo.ActivityPrayPanel) != null)
			{
				World.Click("ActivityPrayPanel/CloseBtn");
			}
		}
		Assert.Null(World.UI(UIInfo.ActivityPrayPanel));
	}
}
