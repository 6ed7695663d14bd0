using Xunit;

// RongYao awakening: the menu's 荣耀觉醒 opens 842 with the suits (FB_RongYaoSuit) and their awakenings; 幻化 with nothing
// unlocked shows its tip. 龙吟·神兵 (one 荣耀觉醒石 in the bag) awakens: CG_RongYaoStarUpdate_Ask, the reply unlocks it (升级).
[Collection("network")]
public class P4RongYaoTests
{
	[Fact]
	public void AwakeningASuitAsksTheServerAndUnlocksIt()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/RongYaoAwake/Close/Open/Btn");
		World.WaitUI(UIInfo.RongYaoAwakeUILogic);
		try
		{
			const string Table = "RongYaoAwakeUILogic/Left/ScrollView/Table/";
			Assert.Equal("龙吟套装", World.Label(Table + "1/Name"));
			Assert.Equal("凤鸣套装", World.Label(Table + "2/Name"));
			World.Click("RongYaoAwakeUILogic/Center/HuanHuaAllBtn");
			Assert.True(World.TipShown(2000154));

			World.Click(Table + "1/ChildList/101");
			Assert.Equal("100", World.Label("RongYaoAwakeUILogic/Right/Attrs/Attr0/Value"));
			World.Click("RongYaoAwakeUILogic/Right/JiHuoBtn");
			Assert.Equal("CG_RongYaoStarUpdate_Ask {\"Id\":101}", World.Sent("CG_RongYaoStarUpdate_Ask"));
			Assert.True(World.RunUntil(() => World.Find("RongYaoAwakeUILogic/Right/LevelUpBtn") != null));
			Assert.Null(World.Find(Table + "1/ChildList/101/Lock"));
		}
		finally
		{
			World.Click("RongYaoAwakeUILogic/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.RongYaoAwakeUILogic));
	}
}
