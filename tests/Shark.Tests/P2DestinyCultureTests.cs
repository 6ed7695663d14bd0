using Xunit;

// The natal chart temper page's sources (培元): the first source, its temper count reached, opens the skill tip (327) on its
// unlock page; the unlock sends CG_DestinyCulture and the answer shows the source's skill; the second source, whose temper
// count is not reached, shows tip 160034.
[Collection("network")]
public class P2DestinyCultureTests
{
	const string P = "DestinyUI/Panel/DestinyUI_NatalChart/Detail/";
	// the destiny data sent on entering (P2.replies)
	const string Entering = "GC_UserBaseData {\"DestinyData\":{\"DestinyMovStatus\":1,\"StarArrayMovStatus\":1,\"YuanShenMovStatus\":1,\"NewBloodData\":[{\"Id\":1,\"Level\":2}],\"DestinyLevelUpData\":[{\"Id\":101,\"Level\":1,\"TotalCount\":5,\"DestinyTemperList\":[2500,1200,0,0,0]},{\"Id\":102,\"Level\":0},{\"Id\":201,\"Level\":1},{\"Id\":202,\"Level\":0},{\"Id\":301,\"Level\":1}]}}";

	[Fact]
	public void AReachedSourceIsUnlocked()
	{
		World.Enter();
		World.Send(Entering);
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			World.Click("DestinyUI/Right/RightTabs/NatalChart");
			Assert.True(World.RunUntil(() => World.Find("DestinyUI/Panel/DestinyUI_NatalChart/Overview/Grid/101") != null));
			World.Click("DestinyUI/Panel/DestinyUI_NatalChart/Overview/Grid/101");
			World.Click(P + "Tabs/MingYuan");
			World.Click(P + "MingYuan/CuiLian/0/CuiLianItem(Clone)/Icon");
			World.WaitUI(UIInfo.SkillTips);
			Assert.True(World.RunUntil(() => World.Find("SkillTips/Panel/CuiLian/UnLockBtn") != null));
			Assert.Equal("紫微帝星", World.Label("SkillTips/Panel/Name"));
			World.Click("SkillTips/Panel/CuiLian/UnLockBtn");
			Assert.Contains("\"CultureId\":101", World.Sent("CG_DestinyCulture"));
			Assert.True(World.RunUntil(() => World.Find(P + "MingYuan/CuiLian/0/CuiLianItem(Clone)/Icon").GetComponent<UISprite>().spriteName == "skill_tm_1"));
			World.Click(P + "MingYuan/CuiLian/1/CuiLianItem(Clone)/Icon");
			Assert.True(World.RunUntil(() => World.Find("SkillTips/Panel/Name") != null && World.Label("SkillTips/Panel/Name") == "帝星护体"));
			World.Click("SkillTips/Panel/CuiLian/UnLockBtn");
			Assert.True(World.TipShown(160034));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SkillTips);
			if (World.Find(P + "BackBtn") != null)
			{
				World.Click(P + "BackBtn"); // the chart opens on its overview again
			}
			UIManager.CloseUI(UIInfo.DestinyUI);
			UIManager.RemoveCacheUIInfo(); // the page it jumps to when the window opens again
			World.Send(Entering);
		}
	}
}
