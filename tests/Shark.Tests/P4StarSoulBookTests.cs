using Xunit;

// The star-soul book: the menu's 灵谱 opens the book (86); its level-up tab (sub-panel 2202) lists the server's star generals
// (白虎 level 2, 玄武 level 1) and picks 玄武, which can level up; the level-up button sends CG_StarSoulLevelUp and the reply
// shows level 2. 白虎, short of 星将精魄, shows the tip and sends nothing.
[Collection("network")]
public class P4StarSoulBookTests
{
	const string Tab = "CardTreasureHuntPanel/StarSoulLevelUpLogic/";

	[Fact]
	public void TheLevelUpTabListsTheGeneralsAndLevelsOneUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingPu/Close/Open/Btn");
		World.WaitUI(UIInfo.CardTreasureHuntPanel);
		try
		{
			Assert.NotNull(World.Find("CardTreasureHuntPanel/StarSoulAttrUILogic"));
			World.Find("CardTreasureHuntPanel/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			Assert.Equal("已激活星将：2/2", World.Label(Tab + "Left/HaveCount"));
			UnityEngine.Transform grid = World.Find(Tab + "Left/ScrollView/Grid").transform;
			Assert.Equal("白虎", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Equal("玄武", World.Label(Tab + "Right/Name"));
			Assert.Equal("1级", World.Label(Tab + "Right/LevelUp/CurLevel"));

			World.Click(Tab + "Right/Bottom/LevelUpBtn");
			Assert.Equal("CG_StarSoulLevelUp {\"Id\":1}", World.Sent("CG_StarSoulLevelUp"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Right/LevelUp/CurLevel") == "2级"));

			grid.GetChild(0).gameObject.SendMessage("OnClick");
			World.RunFrames(1);
			Assert.Equal("白虎", World.Label(Tab + "Right/Name"));
			World.Drain();
			World.Click(Tab + "Right/Bottom/LevelUpBtn");
			Assert.True(World.TipShown(2001057));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_StarSoulLevelUp "));
		}
		finally
		{
			World.Click("CardTreasureHuntPanel/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.CardTreasureHuntPanel));
	}
}
