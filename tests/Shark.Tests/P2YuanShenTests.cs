using UnityEngine;
using Xunit;

// YuanShen from the menu's "HuaShen" item: the level page shows the level, the exp toward the next level and the next
// level's attributes; with enough exp the level-up sends CG_RequestYuanShenLevelUp and the answer shows level 1; without
// it the tip shows and nothing is sent. The world-level button opens its tip (638).
[Collection("network")]
public class P2YuanShenTests
{
	const string Page = "YuanShenMainUI/MainPanel/YuanShenLevel/";

	static void Open(long exp)
	{
		World.Enter();
		// the role's YuanShen as the server keeps it: level 0 with this much exp
		World.Send("GC_YuanShenLevelUp_Ret {\"Level\":0,\"Exp\":" + exp + "}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HuaShen/Close/Open/Btn");
		World.WaitUI(UIInfo.YuanShenMainUI);
		World.RunFrames(2);
	}

	[Fact]
	public void TheLevelUpSendsItsRequestAndShowsTheNewLevel()
	{
		Open(1500);
		try
		{
			Assert.Equal("元神", World.Label("YuanShenMainUI/UICommonTitle/Title"));
			Assert.Equal("0", World.Label(Page + "Level"));
			Assert.Equal("1500/1000", World.Label(Page + "Exp/Value"));
			World.Click(Page + "WorldLevelBtn");
			World.WaitUI(UIInfo.YuanShenLevelTip);
			Assert.Equal("世界等级", World.Label("YuanShenLevelTip/Title"));
			Assert.Equal("当前元神经验加成：0%", World.Label("YuanShenLevelTip/Exp"));
			World.Click("YuanShenLevelTip/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.YuanShenLevelTip) == null, 2));
			World.Click(Page + "LevelUpBtn");
			World.Sent("CG_RequestYuanShenLevelUp");
			Assert.True(World.RunUntil(() => World.Label(Page + "Level") == "1", 3));
			// level 1's attributes and what level 2 adds
			Assert.Equal("300", World.Label(Page + "Attrs/Attr0/AttrValue"));
			Assert.Equal("+300", World.Label(Page + "Attrs/Attr0/NextValue"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
		}
	}

	[Fact]
	public void TooLittleExpShowsItsTip()
	{
		Open(200);
		try
		{
			World.Click(Page + "LevelUpBtn");
			Assert.True(World.TipShown(194003));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
		}
	}
}
