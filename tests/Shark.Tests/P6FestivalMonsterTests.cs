using Shark;
using Xunit;

// 节日怪物: while the server's festival monsters run (GC_ServerConfig's FestivalMonsterStart/End) the festival window
// (340) shows its monster tab: the text of FB_SYHXianYuShengHuiBase 6, its rewards, and, with the server's festival
// bosses in the world (GC_SyncFestivalBossData on entering), the go button, which opens the map (41).
[Collection("network")]
public class P6FestivalMonsterTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/FestivalMonster";

	[Fact]
	public void TheFestivalMonsterTabShowsItsRewardsAndGoesToTheMap()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/FestivalMonster");
			Assert.True(World.RunUntil(() => World.Find(Page + "/GoToMapBtn") != null && World.Find(Page + "/GoToMapBtn").activeSelf));
			Assert.Equal("节日期间各地出现节日怪物，击败可得丰厚奖励", World.Label(Page + "/Desc"));
			Assert.Equal(2, World.Find(Page + "/Grid").transform.childCount);
			World.Click(Page + "/GoToMapBtn");
			World.WaitUI(UIInfo.MiniMapUI);
			World.Click("MiniMapUI/CloseBtn");
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
		}
		Assert.Null(World.UI(UIInfo.XianYuMainPanel));
	}
}
