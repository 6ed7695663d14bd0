using Xunit;

// Star souls: the HUD menu's star-soul item opens the star-soul window (429); its cultivate tab shows the server's star
// soul (stage 1, 40/100 exp) and the exp pills in the bag; cultivating asks the server (CG_XingHunLevelUp, OptType 2),
// whose reply raises the exp. Without pills the button shows its tip and sends nothing.
[Collection("network")]
public class P4StarSoulTests
{
	const string Tab = "StarSoulMainUI/Panels/PeiYang/";

	static void OpenCultivateTab()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		World.Click("StarSoulMainUI/RightTab/PeiYangBtn");
	}

	[Fact]
	public void TheCultivateTabShowsTheStarSoulAndCultivatingRaisesItsExp()
	{
		World.Enter();
		World.Send("GC_SyncXingHunLevelUpData {\"vData\":{\"Level\":1,\"Exp\":40,\"XingHunUnitList\":[1],\"SelectId\":1}}");
		OpenCultivateTab();
		try
		{
			Assert.True(World.RunUntil(() => World.Label(Tab + "Bottom/Exp") == "40/100"));
			Assert.Equal("100", World.Label(Tab + "Attr/Cur0"));
			Assert.Equal("150", World.Label(Tab + "Attr/Next/Value0"));

			World.Click(Tab + "Bottom/CultivateBtn");
			Assert.Equal("CG_XingHunLevelUp {\"OptType\":2}", World.Sent("CG_XingHunLevelUp"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Bottom/Exp") == "60/100"));
		}
		finally
		{
			World.Click("StarSoulMainUI/CloseBtn");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000003,\"ItemId\":103053000,\"ItemCount\":1}],\"IsNoTip\":true}");
		}
		Assert.Null(World.UI(UIInfo.StarSoulMainUI));
	}

	[Fact]
	public void CultivatingWithoutPillsShowsItsTipAndSendsNothing()
	{
		World.Enter();
		int pills = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103053000);
		World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000003,\"m_nItemCount\":" + pills + "}");
		try
		{
			OpenCultivateTab();
			World.Drain();
			World.Click(Tab + "Bottom/CultivateBtn");
			Assert.True(World.TipShown(11647));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_XingHunLevelUp "));
		}
		finally
		{
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000003,\"ItemId\":103053000,\"ItemCount\":" + pills + "}],\"IsNoTip\":true}");
			World.Click("StarSoulMainUI/CloseBtn");
		}
	}
}

// The cultivate tab's 占卜 (433, NewStarSoulRoll, UIInfo.StarSoulRoll): the star soul's level and exp and today's turns "3/3"; a
// turn (start, stop) sends CG_XingHunLevelUp (OptType 0, the dial's points) and the reply shows the exp; with today's turns
// used up the start shows 4315.
[Collection("network")]
public class P4StarSoulRollTests
{
	[Fact]
	public void ATurnOfTheDialAddsExp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		try
		{
			World.Click("StarSoulMainUI/RightTab/PeiYangBtn");
			World.Click("StarSoulMainUI/Panels/PeiYang/Bottom/FreeBtn");
			World.WaitUI(UIInfo.StarSoulRoll);
			Assert.Equal("40/100", World.Label("StarSoulRoll/Exp"));
			Assert.Equal("[1851A6FF]3/3", World.Label("StarSoulRoll/Count/Label"));
			World.Click("StarSoulRoll/StartBtn");
			World.Click("StarSoulRoll/StopBtn");
			Assert.Contains("\"OptType\":0", World.Sent("CG_XingHunLevelUp"));
			Assert.True(World.RunUntil(() => World.Label("StarSoulRoll/Exp") == "42/100"));

			World.Send("GC_Sync_MD {\"m_nIdx\":147,\"m_nData\":" + (Shark.TimeCheckHelp.CheckRefreshTime(0, Shark.ERefreshType.ERT_Day) * 100 + 3) + "}");
			World.Click("StarSoulRoll/StartBtn");
			Assert.True(World.TipShown(4315));
			World.Click("StarSoulRoll/CloseBtn");
			Assert.Null(World.UI(UIInfo.StarSoulRoll));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.StarSoulRoll);
			UIManager.CloseUI(UIInfo.StarSoulMainUI);
			World.Send("GC_Sync_MD {\"m_nIdx\":147,\"m_nData\":0}");
			World.Send("GC_SyncXingHunLevelUpData {\"vData\":{\"Level\":1,\"Exp\":40,\"XingHunUnitList\":[1],\"SelectId\":1},\"IsLevelUp\":0}");
		}
	}
}
