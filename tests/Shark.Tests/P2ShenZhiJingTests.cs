using Xunit;

// ShenZhiJing (YuanShen tab 11001): the YuanShen window's second tab lists the units with the base data's levels; the
// chosen unit's level-up sends CG_RequestShenZhiJingLevelUp_Ask and the answer shows its new level. (The page checks no
// mistake itself: the server judges the cost.)
[Collection("network")]
public class P2ShenZhiJingTests
{
	const string P = "YuanShenMainUI/MainPanel/ShenZhiJingPanel/";

	[Fact]
	public void TheLevelUpShowsTheNewLevel()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HuaShen/Close/Open/Btn");
		World.WaitUI(UIInfo.YuanShenMainUI);
		try
		{
			World.Find("YuanShenMainUI/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "Balls/2000") != null));
			Assert.Equal("1重", World.Label(P + "Balls/1000/Level"));
			Assert.Equal("0级", World.Label(P + "Balls/2000/Level"));
			World.Click(P + "Balls/1000");
			Assert.Equal("神之境·太初", World.Label(P + "Right/Name"));
			Assert.Equal("1", World.Label(P + "Right/LevelUp/CurAttr/0/Value"));
			World.Click(P + "Right/LevelUpBtn");
			Assert.Contains("\"Id\":1000", World.Sent("CG_RequestShenZhiJingLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(P + "Balls/1000/Level") == "2重"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
		}
	}
}
