using Xunit;

// The beast tab's skills (FB_ShenShouBase's SkillList, FB_ShenShouSkill): 朱雀 lists two at level 1; a click opens the
// skill tip (327) on the skill's passive skill. The tab sends nothing for them and checks nothing.
[Collection("network")]
public class P4ShenShouSkillTests
{
	const string Tab = "ShenShouUIRoot/ShenShouUnitUILogic/";

	[Fact]
	public void ABeastsSkillOpensItsTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		try
		{
			World.Find("ShenShouUIRoot/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Tab + "Left/ScrollView/Grid/3") != null));
			World.Click(Tab + "Left/ScrollView/Grid/3");
			Assert.Equal("Lv.1", World.Label(Tab + "Attr/Skills/2/Level"));
			World.Click(Tab + "Attr/Skills/1");
			World.WaitUI(UIInfo.SkillTips);
			Assert.Equal("青龙之怒", World.Label("SkillTips/Panel/Name"));
			Assert.Equal("攻击时有几率召唤青龙，造成额外伤害", World.Label("SkillTips/Panel/CommonDesc/Desc"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SkillTips);
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
		}
	}
}
