using Xunit;

// The skill window's passive skill tab (304): FB_SkillList's passive skills with their names and ways of getting them,
// the learnt one (the base data's passive skills) unlocked; the chosen one's name, way, description and lock on the right.
[Collection("network")]
public class P2PassiveSkillTests
{
	const string PS = "UI_NewSkillModule/MainPanelInfo/PassiveSkillUI/";

	[Fact]
	public void ThePassiveSkillTabListsThePassiveSkillsAndTheLearntOne()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Skill/Close/Open/Btn");
		World.WaitUI(UIInfo.UI_NewSkillModule);
		try
		{
			World.Find("UI_NewSkillModule/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(PS + "Left/Grid/2") != null));
			Assert.Equal("青龙之怒", World.Label(PS + "Left/Grid/1/Name"));
			Assert.Null(World.Find(PS + "Left/Grid/1/Lock"));
			Assert.Equal("兽皇之威", World.Label(PS + "Left/Grid/2/Name"));
			Assert.NotNull(World.Find(PS + "Left/Grid/2/Lock"));
			// the first is chosen
			Assert.Equal("青龙之怒", World.Label(PS + "Right/Name"));
			Assert.Equal("神王殿·孟章神君传说技能", World.Label(PS + "Right/GetPath"));
			Assert.Equal("攻击时有几率召唤青龙，造成额外伤害", World.Label(PS + "Right/Desc"));
			Assert.Null(World.Find(PS + "Right/Lock"));
			World.Click(PS + "Left/Grid/2");
			Assert.True(World.RunUntil(() => World.Label(PS + "Right/Name") == "兽皇之威"));
			Assert.NotNull(World.Find(PS + "Right/Lock"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UI_NewSkillModule);
		}
	}
}
