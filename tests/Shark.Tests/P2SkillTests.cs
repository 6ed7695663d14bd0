using Shark;
using UnityEngine;
using Xunit;

// The skill window (17) from the menu's "Skill" item: its title and tabs (the ShenTong tabs hidden until the main
// mission reaches 101), and its skill page listing the class's skills from the tables.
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
			// six tabs less the two ShenTong tabs the code hides before mission 101
			Assert.Equal(4, skill.GetComponentsInChildren<UICommonRightDiamondTabItem>().Length);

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
}
