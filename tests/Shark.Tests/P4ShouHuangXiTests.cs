using UnityEngine;
using Xunit;

// Divine beasts' ShouHuangXi tab (sub-panel 2903, the beast window's third tab): the attributes its three activations
// unlock (FB_ShouHuangXiLevelUp 10001..10003) and the shards the next one costs; the activate button sends
// CG_RequestActiveShouHuangXi_Ask and the reply unlocks the first attribute; a skill opens its tip (624). (The code checks nothing before sending.)
[Collection("network")]
public class P4ShouHuangXiTests
{
	const string Tab = "ShenShouUIRoot/ShenShouHuangXiLogic/";

	[Fact]
	public void TheActivateButtonUnlocksTheFirstAttribute()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		try
		{
			World.Find("ShenShouUIRoot/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find(Tab + "Right/Lock/ScrollView/Grid/10003") != null));
			Assert.EndsWith("击+100", World.Label(Tab + "Right/Lock/ScrollView/Grid/10001/AttrName"));
			Assert.Contains("激活一次后解锁", World.Label(Tab + "Right/Lock/ScrollView/Grid/10001/UnLock"));
			Assert.Equal("3/1", World.Label(Tab + "Bottom/Item/Count"));

			World.Click(Tab + "Bottom/JiHuoBtn");
			Assert.NotNull(World.Sent("CG_RequestActiveShouHuangXi_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Right/Lock/ScrollView/Grid/10001/UnLock").Contains("已解锁")));
			Assert.Contains("激活两次后解锁", World.Label(Tab + "Right/Lock/ScrollView/Grid/10002/UnLock"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Bottom/Item/Count") == "2/2"));

			// a skill opens its tip (624): name, description and its unlock condition (FB_ShouHuangXiSkill 1: three activations)
			World.Click(Tab + "Skills/ScrollView/Grid/1");
			World.WaitUI(UIInfo.ShouHuangXiSkillTip);
			Assert.Equal("兽皇之威", World.Label("ShouHuangXiSkillTip/Anchor/Name"));
			Assert.EndsWith("/3", World.Label("ShouHuangXiSkillTip/Anchor/Limit/Label"));
			World.Click("ShouHuangXiSkillTip/CloseBtn");
			Assert.Null(World.UI(UIInfo.ShouHuangXiSkillTip));
		}
		finally
		{
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
		}
	}
}
