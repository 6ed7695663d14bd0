using Xunit;

// Card collection: the menu's 卡牌 opens the card window (45) on its 星绘卷 tab (sub-panel 2001): the chapter's cards with the
// server's pieces (青龙卡 "3/2", 白虎卡 "0/2"). A card opens the card training window (487); 激活 sends CG_Card_LevelUp_Ask and
// the reply (GC_Update_Card_Data, level 1) turns it to 升级; with too few pieces left the button shows its tip, sends nothing.
// Its tips button shows the card's details (CardTipsPanel).
[Collection("network")]
public class P4CardTests
{
	[Fact]
	public void ACardOpensItsTrainingAndActivatingItAsksTheServer()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Card/Close/Open/Btn");
		World.WaitUI(UIInfo.CardGamePanel);
		try
		{
			UnityEngine.GameObject card = World.Find("CardGamePanel/MainPanel/ChapterPanel/Detail/ScrollView/Grid").transform.GetChild(0).gameObject;
			Assert.Equal("青龙卡", World.Label(card, "NameLabel"));
			Assert.Equal("3/2", World.Label(card, "CountBar"));
			card.SendMessage("OnClick");
			World.WaitUI(UIInfo.CardTrainPanel);
			Assert.Equal("激活", World.Label("CardTrainPanel/LevelUpBtn/Label"));

			World.Click("CardTrainPanel/LevelUpBtn");
			Assert.Equal("CG_Card_LevelUp_Ask {\"cardsId\":[120000001],\"cardId\":120000001}", World.Sent("CG_Card_LevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label("CardTrainPanel/LevelUpBtn/Label") == "升级"));

			World.Click("CardTrainPanel/TipsBtn");
			Assert.Equal("青龙卡", World.Label("CardTrainPanel/TipsPanel/Name"));
			World.Click("CardTrainPanel/TipsPanel/Mask");

			World.Drain();
			World.Click("CardTrainPanel/LevelUpBtn");
			Assert.True(World.TipShown(2011511, Utils.GetFellowNameColor(2) + "青龙卡碎片[-]"));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_Card_LevelUp_Ask "));
			World.Click("CardTrainPanel/UICommonTitle/Close");
			Assert.Null(World.UI(UIInfo.CardTrainPanel));
		}
		finally
		{
			World.Click("CardGamePanel/CloseBtn");
			// 青龙卡 back to its entering state (not activated, 3 pieces)
			World.Send("GC_Update_Card_Data {\"cardsId\":[120000001],\"cardsAmount\":[3],\"cardsLevel\":\"AA==\",\"cardScore\":0,\"isCardBreak\":false,\"isCardLevelUp\":true,\"addScore\":0,\"isNoTips\":true}");
		}
		Assert.Null(World.UI(UIInfo.CardGamePanel));
	}
}
