using Shark;
using UnityEngine;
using Xunit;

// The skill window (17) from the menu's "Skill" item: its title and tabs (the ShenTong tabs hidden until the main
// mission reaches 101), and its skill page listing the class's skills from the tables; its talent page (the tab the menu
// opens) levels a talent up with the server, and a talent whose kind lacks points shows its tip.
[Collection("network")]
public class P2SkillTests
{
	[Fact]
	public void TheMenusSkillItemOpensTheSkillWindowWithTheClassSkills()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Skill/Close/Open/Btn");
		GameObject skill = World.WaitUI(UIInfo.UI_NewSkillModule);
		try
		{
			Assert.Equal("技能", World.Label("UI_NewSkillModule/UICommonTitle/Title"));
			// six tabs: the main mission has reached 101 (the ShenTong tabs show)
			Assert.Equal(6, skill.GetComponentsInChildren<UICommonRightDiamondTabItem>().Length);

			// the first tab: the skill page
			World.Click("UI_NewSkillModule/Tabs/Grid/Tab(Clone)");
			World.RunFrames(2);
			FB_OccupationBase occ = FB_OccupationBaseProvider.Instance.GetDataById(Singleton<ObjManager>.Instance.MainPlayer.MenPai);
			string first = FB_SkillExProvider.Instance.GetDataById(occ.GetSkillList(0)).Name;
			Assert.Equal(first, World.Label("UI_NewSkillModule/MainPanelInfo/AutoSkillPanel/Grid/Skill0/Name"));
			Assert.Equal(first, World.Label("UI_NewSkillModule/MainPanelInfo/AutoSkillPanel/Info/Name"));
			Assert.Equal("6", World.Label("UI_NewSkillModule/MainPanelInfo/AutoSkillPanel/Grid/Skill1/CD"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UI_NewSkillModule);
		}
	}

	const string TianFu = "UI_NewSkillModule/MainPanelInfo/TianFuUI/";

	[Fact]
	public void TheTalentPageLevelsATalentUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Skill/Close/Open/Btn");
		World.WaitUI(UIInfo.UI_NewSkillModule);
		try
		{
			// the menu opens the talent tab (function 154): the attack talents, the first selected, the points to spend
			Assert.Equal("锐意", World.Label(TianFu + "Right/Name"));
			Assert.Equal("3", World.Label(TianFu + "Right/Point"));
			World.Click(TianFu + "Right/LevelUpBtn");
			Assert.Contains("\"LastTianFuAddPointPos\":1001", World.Sent("CG_LevelUpTianFu_Ask"));
			Assert.True(World.RunUntil(() => World.Label(TianFu + "ScrollView/Attack/1/Level") == "1/5"));
			Assert.Equal("2", World.Label(TianFu + "Right/Point"));

			// the second attack talent wants three points in attack talents
			World.Click(TianFu + "ScrollView/Attack/2");
			World.Click(TianFu + "Right/LevelUpBtn");
			Assert.True(World.TipShown(4107, "攻击"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UI_NewSkillModule);
		}
	}
}
