using Shark;
using Xunit;

// The UI ids the code writes as numbers (ShowUI(77), CloseUI(81), UICommonTitle.Init(654) ...) are the windows they
// mean: UIPathData maps each number to its window's name and prefab path "UI/<name>", and the id classes' members
// give UIManager the same number as the window's UIInfo constant.
public class CoreUIIdTests
{
	[Theory]
	[InlineData(41, "MiniMapUI")]             // the minimap's map button: the world map
	[InlineData(73, "GameSetUpLogic")]        // the menu's settings item
	[InlineData(77, "BAG")]                   // the head and "Persion": the character/bag window (UIBagCtrl)
	[InlineData(17, "UI_NewSkillModule")]     // the menu's skill item
	[InlineData(422, "LevelSeal")]            // the level seal on the player board
	[InlineData(107, "AuctionUI")]            // the minimap's auction button (NewAuctionUIControl)
	[InlineData(82, "MissionPanel")]          // the mission window (Q key, the tracker)
	[InlineData(81, "TmpBag")]                // the temporary bag, closed when it runs empty
	[InlineData(519, "MarryInfoUILogic")]
	[InlineData(612, "JiLingUILogic")]
	[InlineData(627, "ShenWangDianMainUI")]
	[InlineData(701, "YuanShenMainUI")]
	[InlineData(860, "QQDaWanKaUI")]
	[InlineData(861, "QQDaTingUI")]
	[InlineData(168, "LogOnUI")]
	[InlineData(90, "SelCharCreateSelectRoot")]
	[InlineData(28, "UI_MainUI")]             // the death window re-opens the HUD as 28
	[InlineData(281, "TipRecharge")]          // too little yuanbao (TipGotoWorldBossUILogic opens it with TipRecharge.OnOpenUI)
	[InlineData(238, "UIEquipRing")]          // a second ring from the bag (Obj_OtherPlayer: UIEquipRing.OnOpenUI)
	[InlineData(250, "TreasureUI")]           // the top-right 大妖来袭 and the item tip's 寻宝 (TreasureUI's own title 250)
	public void ANumberTheCodeFixesMapsToItsWindow(int id, string name)
	{
		UIPathData data = UIPathData.GetUIPathData(id);
		Assert.NotNull(data);
		Assert.Equal(name, data.name);
	}

	[Fact]
	public void IdClassMembersOpenAndCloseUnderTheirWindowsNumber()
	{
		Assert.Equal(UIInfo.GameSetUpLogic, UIConfig.GameSetUpLogic);
		Assert.Equal(UIInfo.FriendNewUI, (int)UI_Defined.UI_LIANXIREN_CANSAI);   // the HUD friend button
		Assert.Equal(UIInfo.ChangePlayerNameUI, (int)EaseWindow.EW_SetName);     // the rename reply closes it
		Assert.Equal(UIInfo.UI_NewSkillModule, (int)eUIID.Skill);
		Assert.Equal(UIInfo.BAG, UIInfo.BagUI);
		Assert.Equal(UIInfo.CombatPetUI, (int)UI_Defined.UI_WarPetMainView);    // the skill bar's war-pet icon
		Assert.Equal(UIInfo.TreasureUI, UIInfo.TreasureHuntMainUI);
		Assert.Equal("BAG", UIPathData.GetUIPathData(UIInfo.BagUI).name);
	}
}

// A HUD entry through the real path: the player board's head opens 77, the character/bag window, whose logic is
// UIBagCtrl.
[Collection("network")]
public class CoreUIIdWorldTests
{
	[Fact]
	public void TheHeadOnThePlayerBoardOpensTheCharacterWindowsId()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		UnityEngine.GameObject window = World.WaitUI(77);
		Assert.NotNull(window.GetComponent<UIBagCtrl>());
		UIManager.CloseUI(77);
	}

	// the HUD loads the common item cells as items 478 and 479 (CommonItemManager.Init): the windows copy them
	[Fact]
	public void TheHudLoadsTheCommonItemCells()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big) != null));
		Assert.NotNull(CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Small).GetComponent<AttributeList>());
	}

	// a member of a team whose leader goes into a copy scene: the server's confirm (GC_ShowConfirmUI type 7) opens 220,
	// GoToCopySceneUILogic, on the scene and the members; refusing answers CG_ReturnGoToCopyScene and closes it
	[Fact]
	public void TheLeadersCopySceneAskOpensTheConfirmWindowAndRefuses()
	{
		World.Enter();
		try
		{
			World.Send("GC_JoinTeam {\"TeamId\":12,\"LeaderGuid\":100009,\"TargetId\":0,\"MinLimit\":1,\"MaxLimit\":400,\"TeamMemData\":[{\"UserGuid\":100009,\"UserName\":\"Yunhe\",\"Level\":40,\"MenPai\":30,\"OnLine\":true,\"Sex\":1},{\"UserGuid\":100001,\"UserName\":\"Lanxi\",\"Level\":35,\"MenPai\":10,\"OnLine\":true,\"Sex\":1}]}");
			World.Send("GC_ShowConfirmUI {\"ConfirmType\":7,\"Param1\":702}");
			World.WaitUI(220);
			Assert.Equal("唤神成长坪", World.Label("GoToCopySceneUILogic/Target"));
			Assert.Equal("Yunhe", World.Label("GoToCopySceneUILogic/Members/0/Name"));
			Assert.Equal("Lanxi", World.Label("GoToCopySceneUILogic/Members/1/Name"));
			World.Click("GoToCopySceneUILogic/RefuseBtn");
			Assert.Equal("CG_ReturnGoToCopyScene {\"Result\":false}", World.Sent("CG_ReturnGoToCopyScene"));
			Assert.True(World.RunUntil(() => World.UI(220) == null));
		}
		finally
		{
			UIManager.CloseUI(220);
			World.Send("GC_DismissTeam {}");
		}
	}
}
