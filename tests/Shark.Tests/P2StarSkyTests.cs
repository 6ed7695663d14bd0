using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The skill window's star-sky tab (305): the star-sky skills of FB_SkillSkinBase, 天罡星 owned at level 1 (the skill
// list) and chosen first; its level-up sends CG_UpgradeShenTongLevel_Ask and the answer, handled without error (the
// ShenTong answer's handler runs through to its star-sky update), shows level 2; 地煞星, not yet
// gathered, wants more strengthening stones than the bag holds: tip 2430.
[Collection("network")]
public class P2StarSkyTests
{
	const string SS = "UI_NewSkillModule/MainPanelInfo/StarSkyUILogic/";

	[Fact]
	public void TheStarSkyTabLevelsASkillUp()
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
			World.Find("UI_NewSkillModule/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(SS + "Left/Table/Active_031") != null));
			Assert.Equal("天罡星", World.Label(SS + "Left/Table/Active_031/Name"));
			Assert.Equal("1/2", World.Label(SS + "Left/Table/Active_031/Level"));
			Assert.Equal("星空神通", World.Label(SS + "Right/SkillType"));
			Assert.Equal("强化石", World.Label(SS + "Right/LevelUp/ItemName"));
			World.Click(SS + "Right/LevelUp/LevelUpBtn");
			Assert.Contains("\"ShenTongId\":3101001", World.Sent("CG_UpgradeShenTongLevel_Ask"));
			Assert.True(World.RunUntil(() => World.Label(SS + "Left/Table/Active_031/Level").StartsWith("2/")));
			Assert.Empty(errors);

			World.Click(SS + "Left/Table/Lock_032");
			World.RunFrames(2);
			World.Click(SS + "Right/NingJu/NingJuBtn");
			Assert.True(World.TipShown(2430, "强化石"));
			Assert.True(World.TextShown("强化石不足"));
		}
		finally
		{
			Application.logMessageReceived -= keep;
			UIManager.CloseUI(UIInfo.UI_NewSkillModule);
		}
	}

	// Each skill of the list selects itself: after 地煞星, a click on 天罡星 selects 天罡星 and leaves 地煞星's gathering page.
	[Fact]
	public void EachSkillOfTheListSelectsItself()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Skill/Close/Open/Btn");
		World.WaitUI(UIInfo.UI_NewSkillModule);
		try
		{
			World.Find("UI_NewSkillModule/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(SS + "Left/Table/Lock_032") != null));
			World.Click(SS + "Left/Table/Lock_032");
			Assert.NotNull(World.Find(SS + "Right/NingJu"));
			World.Click(SS + "Left/Table/Active_031");
			Assert.False(World.Find(SS + "Left/Table/Active_031").GetComponent<UIButton>().isEnabled);
			Assert.Null(World.Find(SS + "Right/NingJu"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UI_NewSkillModule);
		}
	}
}
