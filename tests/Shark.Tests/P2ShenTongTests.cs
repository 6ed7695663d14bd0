using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The skill window's ShenTong tab (302): the active plan's five ShenTong (惊雷, level 1, of 技能二 first) with its group,
// its level's bonus and cost; the level-up sends CG_UpgradeShenTongLevel_Ask and the answer, handled without error, shows
// level 2 and takes the tab's red point off; the next level's cost is more than the bag holds: its tip.
[Collection("network")]
public class P2ShenTongTests
{
	const string ST = "UI_NewSkillModule/MainPanelInfo/ShenTongUI/";

	[Fact]
	public void TheShenTongTabLevelsAShenTongUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Skill/Close/Open/Btn");
		World.WaitUI(UIInfo.UI_NewSkillModule);
		List<string> errors = new List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (text.Contains("Exception")) errors.Add(text); };
		Application.logMessageReceived += keep;
		try
		{
			World.Find("UI_NewSkillModule/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			Assert.Equal("惊雷", World.Label(ST + "Left/Grid/Item0/Name"));
			Assert.Equal("镇岳", World.Label(ST + "Left/Grid/Item4/Name"));
			Assert.Equal("寒霜", World.Label(ST + "Children/Grid/Child2/Name"));
			Assert.Equal("1", World.Label(ST + "Children/Grid/Child1/Level/Label"));
			Assert.Equal("雷系神通", World.Label(ST + "Right/Type"));
			Assert.Equal("技能伤害+5%", World.Label(ST + "Right/ScrollView/Table/Level1/Value"));
			World.Click(ST + "Right/LevelUpBtn");
			Assert.Contains("\"ShenTongId\":1103002", World.Sent("CG_UpgradeShenTongLevel_Ask"));
			Assert.True(World.RunUntil(() => World.Label(ST + "Children/Grid/Child1/Level/Label") == "2"));
			Assert.Empty(errors);
			Assert.Null(World.Find("UI_NewSkillModule/Tabs/Grid/Tab(Clone)[2]/RedPoint"));
			// level 3 wants 99 strengthening stones
			World.Click(ST + "Right/LevelUpBtn");
			Assert.True(World.TipShown(1713));
		}
		finally
		{
			Application.logMessageReceived -= keep;
			UIManager.CloseUI(UIInfo.UI_NewSkillModule);
		}
	}
}
