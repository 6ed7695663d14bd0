using Xunit;

// The spirit's temper page sources (培元, sub-panel 1004): with the star chart unlocked and patch 301 tempered five
// times, its first source opens the skill tip (327) on its unlock page; the unlock sends CG_DestinyCulture and the answer
// shows the source's skill; the second source, whose temper count is not reached, shows tip 160034.
[Collection("network")]
public class P2SpiritCultureTests
{
	const string P = "DestinyUI/Panel/DestinyUI_Spirit/Detail/";

	[Fact]
	public void AReachedSpiritSourceIsUnlocked()
	{
		World.Enter();
		World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":102,\"Level\":1}}");
		World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":202,\"Level\":1}}");
		World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":301,\"Level\":1,\"TotalCount\":5}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.TheDestinyManager.GetTemperTotalCount(301) == 5));
			World.Click("DestinyUI/Right/RightTabs/Spirit");
			Assert.True(World.RunUntil(() => World.Find("DestinyUI/Panel/DestinyUI_Spirit/Overview/Grid/301") != null));
			World.Click("DestinyUI/Panel/DestinyUI_Spirit/Overview/Grid/301");
			World.Click(P + "Tabs/MingYuan");
			World.Click(P + "MingYuan/CuiLian/0/CuiLianItem(Clone)/Icon");
			World.WaitUI(UIInfo.SkillTips);
			Assert.True(World.RunUntil(() => World.Find("SkillTips/Panel/Name") != null && World.Label("SkillTips/Panel/Name") == "天魁元神"));
			World.Click("SkillTips/Panel/CuiLian/UnLockBtn");
			Assert.Contains("\"CultureId\":301", World.Sent("CG_DestinyCulture"));
			Assert.True(World.RunUntil(() => World.Find(P + "MingYuan/CuiLian/0/CuiLianItem(Clone)/Icon").GetComponent<UISprite>().spriteName == "skill_tm_1"));
			World.Click(P + "MingYuan/CuiLian/1/CuiLianItem(Clone)/Icon");
			Assert.True(World.RunUntil(() => World.Find("SkillTips/Panel/Name") != null && World.Label("SkillTips/Panel/Name") == "元神护体"));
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
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":102,\"Level\":0}}");
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":202,\"Level\":0}}");
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":301,\"Level\":1}}");
		}
	}
}
