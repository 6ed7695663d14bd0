using Xunit;

// Card bonds: the card window's 羁绊 tab (2002) lists the bonds (FB_JiBanBase) with their cards and attributes; a bond whose
// cards are all activated is activated with CG_JiBan_LevelUp_Ask and the reply turns its button to 升级; a bond with a card
// not yet activated shows the tip.
[Collection("network")]
public class P4CardJiBanTests
{
	const string Level1 = "GC_Update_Card_Data {\"cardsId\":[120000001],\"cardsAmount\":[1],\"cardsLevel\":\"AQ==\",\"cardScore\":0,\"isCardBreak\":false,\"isCardLevelUp\":true,\"addScore\":0,\"isNoTips\":true}";
	const string Level0 = "GC_Update_Card_Data {\"cardsId\":[120000001],\"cardsAmount\":[3],\"cardsLevel\":\"AA==\",\"cardScore\":0,\"isCardBreak\":false,\"isCardLevelUp\":true,\"addScore\":0,\"isNoTips\":true}";

	[Fact]
	public void ABondOfActivatedCardsIsActivatedAndAnotherShowsTheTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Card/Close/Open/Btn");
		World.WaitUI(UIInfo.CardGamePanel);
		try
		{
			World.Find("CardGamePanel/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			const string G = "CardGamePanel/MainPanel/JiBanPanel/ScrollView/Grid/";
			Assert.True(World.RunUntil(() => World.Find(G + "2") != null));
			Assert.Contains("白虎之契", World.Label(G + "2/Title"));
			Assert.Equal("激活", World.Label(G + "2/LevelUpBtn/Label"));
			Assert.StartsWith("青龙卡", World.Label(G + "1/Cards/0/NameLabel"));
			World.Click(G + "2/LevelUpBtn");
			Assert.True(World.TipShown(2011513));
			Assert.DoesNotContain(World.SentDuring(1), l => l.StartsWith("CG_JiBan_LevelUp_Ask"));

			World.Send(Level1); // 青龙卡 activated, as the card training window's 激活 does
			World.Click(G + "1/LevelUpBtn");
			Assert.Equal("CG_JiBan_LevelUp_Ask {\"jiBanId\":1}", World.Sent("CG_JiBan_LevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(G + "1/LevelUpBtn/Label") == "升级"));
		}
		finally
		{
			World.Click("CardGamePanel/CloseBtn");
			World.Send("GC_JiBan_LevelUp_Ret {\"jiBanId\":1,\"jiBansLevel\":0}");
			World.Send(Level0);
			World.Drain();
		}
	}
}
