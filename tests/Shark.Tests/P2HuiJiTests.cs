using UnityEngine;
using Xunit;

// The badge window (HuiJi, 825) from the bag page's HuiJiBtn: it asks for the badges, shows the chosen one's level, its
// attributes and the next level's; the level-up sends CG_GoldenBadge_Ask and the answer shows the new level. The window
// checks no mistake of its own (the server judges the cost); a badge not yet active shows its activate page.
[Collection("network")]
public class P2HuiJiTests
{
	const string Right = "HUIJIPANEL/Right/";

	[Fact]
	public void ABadgeLevelsUp()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		World.RunFrames(2);
		try
		{
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/HuiJiBtn");
			World.WaitUI(UIInfo.HUIJIPANEL);
			Assert.Contains("\"Action\":0", World.Sent("CG_GoldenBadge_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Right + "Name") == "青龙徽记Lv.1"));
			Assert.Equal("当前属性", World.Label(Right + "Title1"));
			Assert.Equal("100", World.Label(Right + "Cur/0/SevenStarAttrDes/AttrValue"));
			Assert.Equal("180", World.Label(Right + "Next/0/SevenStarAttrDes/AttrValue"));
			World.Click(Right + "ActBtn");
			Assert.Contains("\"Param\":1", World.Sent("CG_GoldenBadge_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Right + "Name") == "青龙徽记Lv.2"));
			World.Click("HUIJIPANEL/Left/List/2");
			Assert.Equal("白虎徽记Lv.0", World.Label(Right + "Name"));
			Assert.Equal("激活", World.Label(Right + "ActBtn/Label"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.HUIJIPANEL);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// A badge not yet active asks the activation's cost, its level-1 row (FB_GoldenBadgeLevelUp 20001: 3), not level 2's (6).
	[Fact]
	public void ABadgeNotYetActiveShowsTheActivationsCost()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		World.RunFrames(2);
		try
		{
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/HuiJiBtn");
			World.WaitUI(UIInfo.HUIJIPANEL);
			Assert.True(World.RunUntil(() => World.Label(Right + "Name").StartsWith("青龙徽记")));
			World.Click("HUIJIPANEL/Left/List/2");
			Assert.Equal("白虎徽记Lv.0", World.Label(Right + "Name"));
			Assert.EndsWith("/3[-]", World.Label(Right + "Condition/Item/Count"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.HUIJIPANEL);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
