using UnityEngine;
using Xunit;

// The LingGang window's skill tab (灵技, LingGangSkillUI, sub-panel 1803): the skills of FB_LingGangSkillBase, the first
// chosen (0/5) and the base data's skill points; resetting with no skill learnt shows its tip; the level-up sends
// CG_LingGangSkillLevelUp_Ask and the answer shows 1/5.
[Collection("network")]
public class P3LingGangSkillTests
{
	[Fact]
	public void LearningTheFirstSkillRaisesItsLevel()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingGang/Close/Open/Btn");
		World.WaitUI(UIInfo.LingGangMainPanel);
		try
		{
			World.Find("LingGangMainPanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "LingGangMainPanel/MainPanel/LingGangSkillUI";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Equal("0/5", World.Label(Page + "/Skills/1/RealSkill/level"));
			Assert.Equal("0/5", World.Label(Page + "/Skills/2/RealSkill/level"));
			Assert.Equal("灵罡护体", World.Label(Page + "/Right/Name"));

			World.Click(Page + "/Right/ResetBtn");
			Assert.True(World.TipShown(4595));

			World.Click(Page + "/Right/LevelUpBtn");
			Assert.Contains("\"Id\":1", World.Sent("CG_LingGangSkillLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/Right/Level").Contains("1/5")));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LingGangMainPanel);
		}
	}
}
