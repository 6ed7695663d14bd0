using Xunit;

// The ShenWang hall's equipment tab (13005) of a hero's details: the hero's equipment (FB_HuanJingEquip) and its slots;
// the slot button opens the unlock tip (639) with its cost, whose OK sends CG_Dreamland_Ask (slot unlock) and the answer
// gives the hero a second slot; a hero not yet active shows its tip; an equipment short of its cost opens the tip on
// its activation.
[Collection("network")]
public class P2ShenWangEquipTests
{
	const string Hall = "ShenWangDianMainUI/Container/";
	const string Detail = Hall + "ShenWangDetailLogic/";
	const string Equip = Detail + "Container/ShenWangEquipLogic/";

	[Fact]
	public void AHeroUnlocksAnEquipmentSlot()
	{
		const string Item = Hall + "ShenWangOverviewLogic/Bottom/Grid/ThirdItem";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWangDian/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenWangDianMainUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Item) != null));
			for (int i = 0; i < 4; i++)
			{
				World.Click(Item);
				World.RunFrames(3);
			}
			Assert.True(World.RunUntil(() => World.Find(Detail + "Tabs/TabEquip/InactiveBtn") != null));
			World.Click(Detail + "Tabs/TabEquip/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Equip + "AddBtn") != null));
			Assert.Equal("青龙之甲·护身", World.Label(Equip + "Scroll/Grid/0/Name"));
			Assert.Equal("青龙之冠·御神", World.Label(World.Find(Equip + "Scroll/Grid").transform.GetChild(1).gameObject, "Name"));
			Assert.Equal("0/1", World.Label(Equip + "Count"));
			World.Click(Equip + "AddBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ShenWangEquipOptTips));
			Assert.True(World.RunUntil(() => World.Label("ShenWangEquipOptTips/OkBtn/Label") == "解锁"));
			Assert.Contains("×5", World.Label("ShenWangEquipOptTips/Desc"));
			World.Click("ShenWangEquipOptTips/OkBtn");
			Assert.Contains("\"Type\":5,\"TableId\":101", World.Sent("CG_Dreamland_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ShenWangDianData.GetGroupHeroBaseSlotCount(101) == 2));
			World.Click(Detail + "Tabs/TabLegend/InactiveBtn");
			World.Click(Detail + "Tabs/TabEquip/InactiveBtn");
			Assert.Equal("0/2", World.Label(Equip + "Count"));

			// the next hero of the group is not active yet
			World.Click(Detail + "RightArrow");
			World.Click(Detail + "Tabs/TabEquip/InactiveBtn");
			World.RunFrames(3);
			World.Click(Equip + "AddBtn");
			Assert.True(World.TipShown(30300031));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenWangEquipOptTips);
			UIManager.CloseUI(UIInfo.ShenWangDianMainUI);
		}
	}

	[Fact]
	public void AnEquipmentShortOfStonesShowsItsActivation()
	{
		World.Enter();
		int taken = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000001).ItemCount - 1;
		try
		{
			// the bag keeps one strengthening stone, 青龙之甲's activation wants 5: its cell's button opens the tip
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000001,\"m_nItemCount\":" + taken + "}");
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWangDian/Close/Open/Btn");
			World.WaitUI(UIInfo.ShenWangDianMainUI);
			Assert.True(World.RunUntil(() => World.Find(Hall + "ShenWangOverviewLogic/Bottom/Grid/ThirdItem") != null));
			for (int i = 0; i < 4; i++)
			{
				World.Click(Hall + "ShenWangOverviewLogic/Bottom/Grid/ThirdItem");
				World.RunFrames(3);
			}
			Assert.True(World.RunUntil(() => World.Find(Detail + "Tabs/TabEquip/InactiveBtn") != null));
			World.Click(Detail + "Tabs/TabEquip/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Equip + "Scroll/Grid/0/UpBtn") != null));
			World.Click(Equip + "Scroll/Grid/0/UpBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ShenWangEquipOptTips));
			Assert.Equal(StrDictionary.GetClientDictionaryString(30300016), World.Label("ShenWangEquipOptTips/UICommonTitle/Title"));
			Assert.Equal(StrDictionary.GetClientDictionaryString(30300015), World.Label("ShenWangEquipOptTips/Desc"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenWangEquipOptTips);
			UIManager.CloseUI(UIInfo.ShenWangDianMainUI);
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000001,\"ItemId\":101000001,\"ItemCount\":" + taken + "}],\"IsNoTip\":true}");
		}
	}
}
