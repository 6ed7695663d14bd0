using Xunit;

// The GuShen window's main-fight tab: the third god (朱雀, FB_OldGodUnitBase 3) is locked, its unlock material shown;
// the unlock button sends CG_UnlockOldGod_Ask and GC_UnlockOldGod_Ret unlocks it (the page shows its unlocked side; opened again, the window
// chooses it).
[Collection("network")]
public class P3GuShenUnlockTests
{
	[Fact]
	public void TheThirdGodIsUnlocked()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			const string Page = "GuShenUI/MainPanel/GuShenMainPanel";
			Assert.True(World.RunUntil(() => World.Find(Page + "/Left/ScrollView/Grid/3") != null));
			Assert.Equal("朱雀", World.Label(Page + "/Left/ScrollView/Grid/3/Name"));
			World.Click(Page + "/Left/ScrollView/Grid/3");
			Assert.NotNull(World.Find(Page + "/Right/Lock/UnLockBtn"));
			World.Click(Page + "/Right/Lock/UnLockBtn");
			Assert.Contains("\"GodId\":3", World.Sent("CG_UnlockOldGod_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/Right/UnLock") != null && World.Find(Page + "/Right/Lock") == null));
			Assert.NotNull(GameManager.gameManager.PlayerDataPool.GuShenData.GetOldGodUnitById(3));

			// opened again, the window chooses the god just unlocked (GuShenData.CurGuShenUnLockId), once
			UIManager.CloseUI(UIInfo.GuShenUI);
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
			World.WaitUI(UIInfo.GuShenUI);
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuShenData.CurGuShenUnLockId == -1));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
