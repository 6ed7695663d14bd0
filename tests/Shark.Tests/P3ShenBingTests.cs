using Xunit;

// 神兵 (ShenBing), as the player reaches it: the bottom-right menu's 神器 opens ArtifactUI (230); its class-3 tab shows
// 轩辕剑 (FB_ArtifactBase 301) and its detail the ShenBing level-up (level 1 from the base data's GodEngineryLvl, the
// three materials of FB_GodWeaponBase); the level-up sends CG_LevelUpGodEnginery_Ask and the server's answer shows level
// 2; a one-key level-up with a material the bag lacks shows tip 2108, with the first one it sends CG_OneKeyOperation_Ask
// and the answer shows the top level 3.
[Collection("network")]
public class P3ShenBingTests
{
	const string Up = "ArtifactUI/UnitLogic/ShenBingPanel/LevelUp/";

	[Fact]
	public void TheShenBingLevelsUpAndAMissingMaterialShowsItsTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Artifact/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.ArtifactUI));
		try
		{
			World.Click("ArtifactUI/Tabs/3");
			Assert.True(World.RunUntil(() => World.Label("ArtifactUI/MainPanel/Info/Center/Name") == "轩辕剑"));
			World.Click("ArtifactUI/MainPanel/Info/Center/Btn");
			Assert.True(World.RunUntil(() => World.Label(Up + "Level") == "Lv.1"));
			Assert.Contains("100", World.Label(Up + "Exp"));
			World.Click(Up + "Btns/LevelUpBtn");
			Assert.Contains("\"Index\":301", World.Sent("CG_LevelUpGodEnginery_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Up + "Level") == "Lv.2"));

			// the second material (神兵玄铁) is not in the bag
			World.Click("ArtifactUI/UnitLogic/ShenBingPanel/Cost1/SquareItemBig");
			World.Drain();
			World.Click(Up + "Btns/AutoBtn");
			Assert.True(World.TipShown(2108));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_OneKeyOperation_Ask"));

			// the first material chosen again: the one-key level-up reaches the top level
			World.Click("ArtifactUI/UnitLogic/ShenBingPanel/Cost0/SquareItemBig");
			World.Click(Up + "Btns/AutoBtn");
			Assert.Contains("\"Param1\":301", World.Sent("CG_OneKeyOperation_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Up + "Level") == "Lv.3" && World.Find(Up + "Max").activeSelf));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ArtifactUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ArtifactUI) == null));
			World.Send("GC_LevelUpGodEnginery_Ret {\"Ret\":0,\"Index\":0,\"Exp\":0,\"Lvl\":1}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GodEngineryLvl[0] == 1));
		}
	}

	// a sealed ShenBing (level 0) shows the unlock page: its progress, the automatic unlock without the chosen material
	// shows tip 2108, the unlock sends CG_LevelUpGodEnginery_Ask and the answer turns the page to the level-up one
	[Fact]
	public void ASealedShenBingShowsItsUnlockPageAndUnlocks()
	{
		const string Lock = "ArtifactUI/UnitLogic/ShenBingPanel/UnLock/";
		World.Enter();
		World.Send("GC_LevelUpGodEnginery_Ret {\"Ret\":0,\"Index\":0,\"Exp\":0,\"Lvl\":0}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GodEngineryLvl[0] == 0));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Artifact/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.ArtifactUI));
		try
		{
			World.Click("ArtifactUI/Tabs/3");
			Assert.True(World.RunUntil(() => World.Label("ArtifactUI/MainPanel/Info/Center/Name") == "轩辕剑"));
			World.Click("ArtifactUI/MainPanel/Info/Center/Btn");
			Assert.True(World.RunUntil(() => World.Label(Lock + "Progress") == "0%"));
			Assert.Equal("神兵", World.Label(Lock + "Title"));

			World.Click("ArtifactUI/UnitLogic/ShenBingPanel/Cost1/SquareItemBig");
			World.Drain();
			World.Click(Lock + "Btns/AutoBtn");
			Assert.True(World.TipShown(2108));

			World.Click("ArtifactUI/UnitLogic/ShenBingPanel/Cost0/SquareItemBig");
			World.Drain();
			World.Click(Lock + "Btns/UnLockBtn");
			Assert.Contains("\"Index\":301", World.Sent("CG_LevelUpGodEnginery_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Up + "Level") != null && World.Label(Up + "Level") == "Lv.2"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ArtifactUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ArtifactUI) == null));
			World.Send("GC_LevelUpGodEnginery_Ret {\"Ret\":0,\"Index\":0,\"Exp\":0,\"Lvl\":1}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GodEngineryLvl[0] == 1));
		}
	}
}
