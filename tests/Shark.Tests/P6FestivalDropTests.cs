using Shark;
using Xunit;

// 节日掉落: while the server's FestivalDrop times run, the festival window (340) shows its drop tab (sub-panel 1604): the
// text of FB_SYHXianYuShengHuiBase 7 and the dates; its go button (the world boss function open) opens the world-boss
// window (UIInfo.FestivalShopUI, the window that hears the Event_OnOpenWorldBossUI its callback fires) on its bosses.
[Collection("network")]
public class P6FestivalDropTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/FestivalDrop";

	[Fact]
	public void TheFestivalDropGoesToTheWorldBosses()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		try
		{
			World.Click(Item);
			World.WaitUI(UIInfo.XianYuMainPanel);
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/FestivalDrop");
			Assert.True(World.RunUntil(() => World.Find(Page + "/GoBtn") != null));
			Assert.Equal("节日期间，用粽子兑换好礼", World.Label(Page + "/Desc"));
			Assert.StartsWith("活动时间：", World.Label(Page + "/Day"));
			World.Click(Page + "/GoBtn");
			World.WaitUI(UIInfo.WorldBoss);
			Assert.True(World.RunUntil(() => World.Find("WorldBoss/MainPanel/WorldBossPanelUILogic/LeftRoot/LeftList/Scroll View/List/9101") != null));
		}
		finally
		{
			if (World.UI(UIInfo.WorldBoss) != null)
				UIManager.CloseUI(UIInfo.WorldBoss);
			UIManager.CloseUI(UIInfo.XianYuMainPanel);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.WorldBoss) == null && World.UI(UIInfo.XianYuMainPanel) == null));
		}
	}
}
