using Xunit;

// The YuanShen window's boss tab (11002, YuanShenBoss): the bosses of FB_WorldBoss class 15xx on the first floor, the
// first chosen; watching it sends CG_AttentionWorldBoss_Ask and the answer's box shows; going to a boss whose scene
// wants level 60 shows its tip.
[Collection("network")]
public class P2YuanShenBossTests
{
	const string P = "YuanShenMainUI/MainPanel/YuanShenBoss/";

	[Fact]
	public void TheBossTabListsTheFloorsBossesAndWatchesOne()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HuaShen/Close/Open/Btn");
		World.WaitUI(UIInfo.YuanShenMainUI);
		try
		{
			World.Find("YuanShenMainUI/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "LeftRoot/ScrollView/Grid/9952") != null));
			Assert.Equal("赤炎魔君Lv.45", World.Label(P + "LeftRoot/ScrollView/Grid/9951/Alive/Name"));
			Assert.Equal("玄冰魔将Lv.65", World.Label(P + "LeftRoot/ScrollView/Grid/9952/Alive/Name"));
			Assert.Equal("击败元神首领可获得大量元神经验", World.Label(P + "RightRoot/Desc"));
			World.Click(P + "RightRoot/AttentionBtn");
			Assert.Contains("\"BossId\":9951,\"Add\":true", World.Sent("CG_AttentionWorldBoss_Ask"));
			Assert.True(World.TextShown("关注成功，首领刷新时将提醒您"));

			World.Click(P + "LeftRoot/ScrollView/Grid/9952");
			World.Click(P + "RightRoot/EnterBtn");
			Assert.True(World.TipShown(11002, Utils.GetLvlString(60, true)));
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
		}
	}

	// The floor list (FB_SceneClass 1809 + floor): the second floor shows its boss (class 1502) and its YuanShen level wanted;
	// watching it sends its id.
	[Fact]
	public void TheSecondFloorShowsItsBoss()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HuaShen/Close/Open/Btn");
		World.WaitUI(UIInfo.YuanShenMainUI);
		try
		{
			World.Find("YuanShenMainUI/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "LeftRoot/ScrollView/Grid/9951") != null));
			World.Click(P + "RightRoot/CengBtn");
			World.Click(P + "CengPanel/ScrollView/Grid/2");
			Assert.True(World.RunUntil(() => World.Find(P + "LeftRoot/ScrollView/Grid/9953") != null));
			Assert.Equal("青冥魔尊Lv.80", World.Label(P + "LeftRoot/ScrollView/Grid/9953/Alive/Name"));
			Assert.Equal("第2层", World.Label(P + "RightRoot/CengBtn/Label"));
			Assert.Equal("元神5级可挑战", World.Label(P + "RightRoot/Level"));
			World.Click(P + "RightRoot/AttentionBtn");
			Assert.Contains("\"BossId\":9953,\"Add\":true", World.Sent("CG_AttentionWorldBoss_Ask"));
			Assert.True(World.TextShown("关注成功，首领刷新时将提醒您"));
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			if (World.Find(P + "RightRoot/CengBtn") != null)
			{
				World.Click(P + "RightRoot/CengBtn"); // the page opens on the first floor again
				World.Click(P + "CengPanel/ScrollView/Grid/1");
			}
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
		}
	}
}
