/*
 * Each test opens JiLing from the menu, switches to the tree tab by sending OnClick to the tab
 * grid's second child, opens one node's window, and checks its labels against the base data. After
 * a level-up click it waits for the server's answer to relabel the window, then clicks again to
 * reach the shortfall tip. The finally blocks close the node's window before the JiLing window.
 */
using UnityEngine;
using Xunit;

// JiLing's QiLing (614), TianMing (615) and WuHun (616) from the tree's nodes: the level, the attributes with the next level's gains
// and the cost; the level-up sends its request and the answer shows level 2; level 3 costs more than the role has: its
// tip.
[Collection("network")]
public class P2JiLingPanelTests
{
	/// <summary>
	/// QL, TM and WH are path prefixes inside each window's object tree; WH already points into the
	/// WuHun window's Right half, so that window's Left level label is written out in full.
	/// </summary>
	const string QL = "JiLingQiLingUILogic/";

	[Fact]
	public void TheWeaponsQiLingLevelsUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JiLing/Close/Open/Btn");
		World.WaitUI(UIInfo.JiLingUILogic);
		try
		{
			World.Find("JiLingUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/QiLing");
			World.WaitUI(UIInfo.JiLingQiLingUILogic);
			Assert.Equal("武器 1级", World.Label(QL + "Left/Weapon/Level"));
			Assert.Equal("攻击:", World.Label(QL + "BaseAttr/Attr2/Name"));
			Assert.Equal("100", World.Label(QL + "BaseAttr/Attr2/Level"));
			Assert.Equal("+50", World.Label(QL + "BaseAttr/Attr2/NextValue"));
			// The count label holds 30 within a longer text, so only that part is checked.
			Assert.Contains("30", World.Label(QL + "Open/Need/Count"));
			// the attribute button's summary (621) of the levelled parts
			World.Click(QL + "AttrBtn");
			World.WaitUI(UIInfo.JiLingAttrUI);
			Assert.Equal("武器器灵", World.Label("JiLingAttrUI/ScrollView/Grid/Group/Title"));
			Assert.Equal("攻击   100", World.Label("JiLingAttrUI/ScrollView/Grid/Group/Children/Attr_0"));
			World.Click("JiLingAttrUI/CloseBtn");
			World.Click(QL + "Open/LevelUpBtn");
			Assert.Contains("\"TabId\":1", World.Sent("CG_JiLingQiLingLevelUp"));
			// Level 2 takes the attack from 100 by the shown +50 to 150, which the next line
			// checks.
			Assert.True(World.RunUntil(() => World.Label(QL + "Left/Weapon/Level") == "武器 2级"));
			Assert.Equal("150", World.Label(QL + "BaseAttr/Attr2/Level"));
			// The second click, at level 2, asks for level 3, whose cost the role lacks, so tip
			// 30050104 shows.
			World.Click(QL + "Open/LevelUpBtn");
			Assert.True(World.TipShown(30050104));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JiLingQiLingUILogic);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}

	const string TM = "JiLingTianMingUILogic/";

	[Fact]
	public void TheTianMingLevelsUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JiLing/Close/Open/Btn");
		World.WaitUI(UIInfo.JiLingUILogic);
		try
		{
			World.Find("JiLingUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/TianMing");
			World.WaitUI(UIInfo.JiLingTianMingUILogic);
			Assert.Equal("天命 1级", World.Label(TM + "Level"));
			Assert.Equal("天璇", World.Label(TM + "Balls/1/Name"));
			Assert.Equal("生命:", World.Label(TM + "BaseAttr/Attr3/Label"));
			Assert.Equal("+500", World.Label(TM + "BaseAttr/Attr3/NextValue"));
			// Contains checks only this part of the cost label.
			Assert.Contains("30/20", World.Label(TM + "Need/Count"));
			World.Click(TM + "LevelUpBtn");
			World.Sent("CG_JiLingDestinyLevelUp");
			Assert.True(World.RunUntil(() => World.Label(TM + "Level") == "天命 2级"));
			Assert.Equal("1500", World.Label(TM + "BaseAttr/Attr3/Level"));
			World.Click(TM + "LevelUpBtn");
			Assert.True(World.TipShown(30050103));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JiLingTianMingUILogic);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}
	const string WH = "JiLingWuHunUILogic/Right/";

	[Fact]
	public void TheWuHunStepsUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JiLing/Close/Open/Btn");
		World.WaitUI(UIInfo.JiLingUILogic);
		try
		{
			World.Find("JiLingUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/WuHun");
			World.WaitUI(UIInfo.JiLingWuHunUILogic);
			Assert.Equal("Lv.1", World.Label("JiLingWuHunUILogic/Left/Level"));
			Assert.Equal("生命:", World.Label(WH + "StepUp/Names/2"));
			Assert.Equal("+800", World.Label(WH + "StepUp/Adds/2"));
			Assert.Contains("30", World.Label(WH + "Expend/FenShen/Count"));
			World.Click(WH + "StepUpBtn");
			World.Sent("CG_JiLingWuHunLevelUp");
			Assert.True(World.RunUntil(() => World.Label("JiLingWuHunUILogic/Left/Level") == "Lv.2"));
			// After the step up, the life value is read under Names/2/Value: 2800 at Lv.2.
			Assert.Equal("2800", World.Label(WH + "StepUp/Names/2/Value"));
			World.Click(WH + "StepUpBtn");
			// Clicking again at Lv.2 meets the shortfall, so tip 30050101 shows.
			Assert.True(World.TipShown(30050101));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JiLingWuHunUILogic);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}

	// A WuHun not yet raised (level 0) shows no gains; once it reaches level 1 the next level's gains show again.
	[Fact]
	public void TheWuHunsFirstLevelShowsTheNextLevelsGains()
	{
		World.Enter();
		// The role is put at WuHun level 0 before the window opens, so the window's first build
		// starts from level 0.
		World.Send("GC_JiLingWuHunLevelUp {\"WuHunJiLingData\":{\"WuHunLevel\":0,\"AttrRateList\":[3500]}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JiLing/Close/Open/Btn");
		World.WaitUI(UIInfo.JiLingUILogic);
		try
		{
			World.Find("JiLingUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/WuHun");
			World.WaitUI(UIInfo.JiLingWuHunUILogic);
			// At level 0 the Adds/2 label is not found at all, so the test checks for null rather
			// than an empty text.
			Assert.Null(World.Find(WH + "StepUp/Adds/2"));
			// Sending level 1 while the window is open shows that the refresh, not only the first
			// build, brings the gains back.
			World.Send("GC_JiLingWuHunLevelUp {\"WuHunJiLingData\":{\"WuHunLevel\":1,\"AttrRateList\":[3500]}}");
			Assert.True(World.RunUntil(() => World.Label("JiLingWuHunUILogic/Left/Level") == "Lv.1"));
			Assert.Equal("+800", World.Label(WH + "StepUp/Adds/2"));
		}
		finally
		{
			// Level 1 is restored even when an assertion failed, so later tests in the collection
			// start from Lv.1.
			World.Send("GC_JiLingWuHunLevelUp {\"WuHunJiLingData\":{\"WuHunLevel\":1,\"AttrRateList\":[3500]}}");
			UIManager.CloseUI(UIInfo.JiLingWuHunUILogic);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}
}
