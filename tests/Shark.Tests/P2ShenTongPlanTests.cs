using Xunit;

// The skill window's ShenTong plan tab (303): the three plans, the chosen plan's skills and each group's ShenTong (their
// levels owned); a plan's new name goes out as CG_SetShenTongName and the answer renames its tab; an empty name and a
// ShenTong not yet owned show their tips.
[Collection("network")]
public class P2ShenTongPlanTests
{
	const string P = "UI_NewSkillModule/MainPanelInfo/ShenTongPlanUI/";

	[Fact]
	public void APlanIsRenamed()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Skill/Close/Open/Btn");
		World.WaitUI(UIInfo.UI_NewSkillModule);
		try
		{
			World.Find("UI_NewSkillModule/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			Assert.Equal("方案二", World.Label(P + "Tabs/1/Name"));
			Assert.Equal("技能二", World.Label(P + "Items/0/Name"));
			Assert.Equal("风刃", World.Label(P + "ScrollView/Grid/Skill1/0/Name"));
			Assert.Equal("1", World.Label(P + "ScrollView/Grid/Skill1/0/Level"));
			Assert.Equal("普攻·旋风", World.Label(P + "ScrollView/Grid/Skill0/0/Name"));
			World.Click(P + "Tabs/1");
			Assert.Equal("风刃", World.Label(P + "Items/1/Name"));
			World.Click(P + "ScrollView/Grid/Skill1/1");
			Assert.True(World.TipShown(1742));
			World.Click(P + "RenameBtn");
			World.Click(P + "RenamePanel/OkBtn");
			Assert.True(World.TipShown(200003));
			World.Type(P + "RenamePanel/Input", "我的方案");
			World.Click(P + "RenamePanel/OkBtn");
			Assert.Contains("我的方案", World.Sent("CG_SetShenTongName"));
			Assert.True(World.RunUntil(() => World.Label(P + "Tabs/1/Name") == "我的方案"));
			Assert.Contains("我的方案", World.Sent("CG_ChangeActiveChangeShenTong"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UI_NewSkillModule);
		}
	}
}
