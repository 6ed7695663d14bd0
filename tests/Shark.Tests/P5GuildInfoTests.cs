using Xunit;

// The guild window's info page (sub-panel 1501, GuildInfoPanel, its first page): the guild's name, chief, members and
// declaration; the chief's change button (FB_GuildPermission) opens the declaration box: empty, tip 3213; a new one
// sends CG_SetGuildDesc and the server's answer shows it (tip 3200). Its 商店 opens the guild shop (512: shop 200's goods,
// a buy sends CG_ShopBuy_Ask; the good paid in guild points the role lacks: tip 3125), its 阵法 the formations (169: the
// role's levels from its base data, an upgrade sends CG_UpgradePlayerFormation; the level-60 formation: tip 3554), its horn
// the guild horn (189, from VIP 4: CG_GuildHorn_Ask; below it the recharge tip).
[Collection("network")]
public class P5GuildInfoTests
{
	const string Page = "GuildMain/MainPanel/GuildInfoPanel/";

	[Fact]
	public void TheInfoPageShowsTheGuildAndChangesItsDeclaration()
	{
		World.Enter();
		try
		{
			if (World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn") == null) World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn");
			World.WaitUI(UIInfo.GuildListPanel);
			World.Click("GuildListPanel/Btns/CreateGuildBtn");
			World.WaitUI(UIInfo.CreatGuildPanel);
			World.RunFrames(2);
			World.Type("CreatGuildPanel/NameInput", "沙城盟");
			World.Click("CreatGuildPanel/CreateBtn");
			World.WaitUI(UIInfo.GuildMain);
			// the members' answer gives the main player its position (chief, 1); the window's Start runs twice
			Assert.True(World.RunUntil(() => GameManager.gameManager.GuildManager.GetPositionInGuild(100001) == 1));
			World.SentDuring(0.3);
			Assert.Equal("1/30", World.Label(Page + "Info/Members"));
			Assert.Equal("沙城盟", World.Label(Page + "Info/GuildName/GuildNameLabel"));
			Assert.Equal("Lanxi", World.Label(Page + "Info/Chief"));
			Assert.Equal("欢迎加入", World.Label(Page + "Info/GuildDesc/Label"));

			World.Click(Page + "Info/ChangeDescBtn");
			World.Type(Page + "TipContainer/ChangeNamePanel/Input", "");
			World.Click(Page + "TipContainer/ChangeNamePanel/OkBtn");
			Assert.True(World.TipShown(3213));
			World.Type(Page + "TipContainer/ChangeNamePanel/Input", "同心协力，共守沙城");
			World.Click(Page + "TipContainer/ChangeNamePanel/OkBtn");
			Assert.Contains("\"Desc\":\"同心协力，共守沙城\"", World.Sent("CG_SetGuildDesc"));
			Assert.True(World.TipShown(3200));
			Assert.Equal("同心协力，共守沙城", World.Label(Page + "Info/GuildDesc/Label"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	[Fact]
	public void TheInfoPagesShopFormationAndHornButtonsOpenTheirWindows()
	{
		World.Enter();
		try
		{
			if (World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn") == null) World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn");
			World.WaitUI(UIInfo.GuildListPanel);
			World.Click("GuildListPanel/Btns/CreateGuildBtn");
			World.WaitUI(UIInfo.CreatGuildPanel);
			World.RunFrames(2);
			World.Type("CreatGuildPanel/NameInput", "沙城盟");
			World.Click("CreatGuildPanel/CreateBtn");
			World.WaitUI(UIInfo.GuildMain);
			World.SentDuring(0.3);

			World.Click(Page + "Btns/ShopBtn");
			World.WaitUI(UIInfo.GuildShopUI);
			Assert.Equal("CG_RequestShopGoods {\"ShopId\":200}", World.Sent("CG_RequestShopGoods"));
			const string Shop = "GuildShopUI/";
			Assert.True(World.RunUntil(() => World.Find(Shop + "Middle/ScrollView/Grid/200000002") != null, 5));
			Assert.Equal("强化石", World.Label(Shop + "Middle/ScrollView/Grid/200000001/LabelName"));
			Assert.Equal("强化石", World.Label(Shop + "Right/ShopBuy/Item/Name"));
			World.Click(Shop + "Right/BuyBtn");
			Assert.Equal("CG_ShopBuy_Ask {\"shopItemId\":200000001,\"shopItemNum\":1}", World.Sent("CG_ShopBuy_Ask"));
			Assert.True(World.TipShown(3117));
			World.Click(Shop + "Middle/ScrollView/Grid/200000002");
			Assert.Equal("金创药", World.Label(Shop + "Right/ShopBuy/Item/Name"));
			World.Click(Shop + "Right/BuyBtn");
			Assert.True(World.TipShown(3125));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ShopBuy_Ask"));
			World.Click(Shop + "UICommonTitle/Close");
			World.WaitUI(UIInfo.GuildMain);

			World.Click(Page + "Btns/FormationBtn");
			World.WaitUI(UIInfo.GuildFormationUpgradeUI);
			const string Formation = "GuildFormationUpgradeUI/";
			Assert.Equal("天罡阵", World.Label(Formation + "Desc/Title"));
			Assert.Equal("2", World.Label(Formation + "Info/Level/Cur"));
			Assert.Equal("900", World.Label(Formation + "Info/Upgrade/After"));
			World.Click(Formation + "UpgradeBtn");
			Assert.Equal("CG_UpgradePlayerFormation {\"GuildId\":5003,\"FormationIndex\":1}", World.Sent("CG_UpgradePlayerFormation"));
			Assert.True(World.TipShown(2003097));
			Assert.Equal("3", World.Label(Formation + "Info/Level/Cur"));
			World.Click(Formation + "FormationList/ScrollList/Grid/GuildFormationUnit[3]");
			Assert.Equal("玄武阵", World.Label(Formation + "Desc/Title"));
			World.Click(Formation + "UpgradeBtn");
			Assert.True(World.TipShown(3554));
			World.Click(Formation + "UICommonTitle/Close");
			World.WaitUI(UIInfo.GuildMain);

			// the horn below VIP 4: the recharge tip; at VIP 4 the guild horn (189), whose send goes out as CG_GuildHorn_Ask
			World.Click(Page + "Info/HornBtn");
			World.WaitUI(UIInfo.TipRecharge);
			Assert.Equal("VIP4可使用帮会喇叭", World.Label("TipRecharge/Tip"));
			UIManager.CloseUI(UIInfo.TipRecharge);
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":4,\"VIPExp\":0,\"VIPTime\":0}}");
			World.Click(Page + "Info/HornBtn");
			World.WaitUI(UIInfo.GuildRight);
			Assert.Equal("Lanxi", World.Label("GuildRight/Preview/Chat/Name"));
			Assert.Equal("沙城盟广纳贤才，欢迎各位侠士加入！", World.Find("GuildRight/Input").GetComponent<UIInput>().value);
			World.Click("GuildRight/SendBtn");
			Assert.Equal("CG_GuildHorn_Ask {\"Str\":\"沙城盟广纳贤才，欢迎各位侠士加入！\"}", World.Sent("CG_GuildHorn_Ask"));
			Assert.True(World.TipShown(3344));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GuildRight) == null, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipRecharge);
			UIManager.CloseUI(UIInfo.GuildRight);
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":2,\"VIPExp\":0,\"VIPTime\":0}}");
			GameManager.gameManager.PlayerDataPool.GuildFormationList[1] = 2;
			UIManager.CloseUI(UIInfo.GuildShopUI);
			UIManager.CloseUI(UIInfo.GuildFormationUpgradeUI);
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
