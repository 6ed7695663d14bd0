using Xunit;

// The destiny window's spirit tab (元神, sub-panel 1004): with a star chart patch still locked it shows tip 160212; with every
// star chart patch unlocked (the server's levels) it shows the patches of FB_DestinyBase class 3 (元神·天魁 level 1, 元神·天钺
// locked); a patch's soul page levels it up (CG_LevelUpDestiny) and the answer shows level 2.
[Collection("network")]
public class P2SpiritTests
{
	const string P = "DestinyUI/Panel/DestinyUI_Spirit/";

	[Fact]
	public void TheSpiritTabLevelsUpItsPatch()
	{
		World.Enter();
		World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":102,\"Level\":1}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(102) == 1));
			World.Click("DestinyUI/Right/RightTabs/Spirit");
			Assert.True(World.TipShown(160212));
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":202,\"Level\":1}}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(202) == 1));
			World.Click("DestinyUI/Right/RightTabs/Spirit");
			Assert.True(World.RunUntil(() => World.Find(P + "Overview/Grid/302") != null));
			Assert.Equal("Lv.1", World.Label(P + "Overview/Grid/301/LvDes"));
			Assert.Equal("未解锁", World.Label(P + "Overview/Grid/302/LvDes"));
			World.Click(P + "Overview/Grid/301");
			Assert.Equal("1", World.Label(P + "Detail/MingHun/AttrList/Level/CurValue"));
			World.Click(P + "Detail/MingHun/BreakOutBtn");
			Assert.Contains("\"tabId\":301", World.Sent("CG_LevelUpDestiny"));
			Assert.True(World.RunUntil(() => World.Label(P + "Detail/MingHun/AttrList/Level/CurValue") == "2"));
		}
		finally
		{
			if (World.Find(P + "Detail/BackBtn") != null)
			{
				World.Click(P + "Detail/BackBtn"); // the chart opens on its overview again
			}
			UIManager.CloseUI(UIInfo.DestinyUI);
			UIManager.RemoveCacheUIInfo(); // the page it jumps to when the window opens again
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":102,\"Level\":0}}");
			World.Send("GC_LevelUpDestiny {\"LevelUpData\":{\"Id\":202,\"Level\":0}}");
		}
	}
}
