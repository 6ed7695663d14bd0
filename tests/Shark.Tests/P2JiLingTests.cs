using UnityEngine;
using Xunit;

// JiLing from the menu's "JiLing" item (612): its tree tab shows the tree's nodes; the JingJie node opens the realm
// window (613) with the realm, its attributes and cost (the base data's JiLing data); the level-up sends
// CG_JiLingJingJieLevelUp and the answer shows the next realm; a closed node and a level-up without its items show tips.
// The all-attribute node opens the percent's tip: its raise sends CG_JiLingAttrExtends and the answer shows the next
// level's cost; that level's items short, the tip shows.
[Collection("network")]
public class P2JiLingTests
{
	[Fact]
	public void TheRealmLevelsUpFromTheTree()
	{
		const string JingJie = "JiLingJingJieUI/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JiLing/Close/Open/Btn");
		World.WaitUI(UIInfo.JiLingUILogic);
		try
		{
			// the second tab: the tree (sub-panel 6121)
			World.Find("JiLingUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/Node2");
			Assert.True(World.TipShown(30050045));
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/AllAttr");
			World.WaitUI(UIInfo.JiLingAllAttrUpTip);
			Assert.Equal("消耗5个强化石，纪灵全属性提升至5%", World.Label("JiLingAllAttrUpTip/Msg"));
			World.Click("JiLingAllAttrUpTip/OkBtn");
			World.Sent("CG_JiLingAttrExtends");
			Assert.True(World.RunUntil(() => World.Label("JiLingAllAttrUpTip/Msg") == "消耗99个强化石，纪灵全属性提升至10%"));
			Assert.Equal("全属性+5%", World.Label("JiLingUILogic/MainPanel/JiLingTreeUILogic/AllAttr/Bg/Label/Label"));
			World.Click("JiLingAllAttrUpTip/OkBtn");
			Assert.True(World.TipShown(30050018));
			World.Click("JiLingAllAttrUpTip/CloseBtn");
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/JingJie");
			World.WaitUI(UIInfo.JiLingJingJieUI);
			Assert.Equal("炼气一重", World.Label(JingJie + "CurLevel"));
			Assert.Equal("炼气二重", World.Label(JingJie + "NextLevel"));
			Assert.Equal("+100", World.Label(JingJie + "Attrs/Attr0/Next"));
			World.Click(JingJie + "LevelUpBtn");
			World.Sent("CG_JiLingJingJieLevelUp");
			Assert.True(World.RunUntil(() => World.Label(JingJie + "CurLevel") == "炼气二重"));
			// the third realm wants 50 realm items, the JiLing bag holds 8 and the bag too few stones
			World.Click(JingJie + "LevelUpBtn");
			Assert.True(World.TipShown(30050100));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JiLingJingJieUI);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}
}
