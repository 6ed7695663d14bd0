using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// The bag, as the player opens it: the skill bar's bag button opens the role window (UIInfo.BAG) on its bag page with
// the items the server sent on entering (GC_ItemList), an item's cell opens its tip (UIInfo.CommonItemTipsUI) with the
// buttons its table rows give it, and the tip's use button sends CG_USE_ITEM; the server's answer takes one away.
[Collection("network")]
public class P3BagTests
{
	const string BagButton = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag";
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";

	// the bag cell showing the item with that table id
	static UIItemCtrl Cell(int itemId)
	{
		return World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == itemId);
	}

	static GameObject OpenTipOf(int itemId)
	{
		Cell(itemId).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(1);
		return World.WaitUI(UIInfo.CommonItemTipsUI);
	}

	[Fact]
	public void TheBagButtonShowsTheItemsAndTheTipsUseButtonSendsTheUse()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		Assert.Equal(pool.BackPack.GetItemCount() + "/" + pool.BackPack.ContainerSize, World.Label("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/Capacity"));
		// the exp pills: three of them (fewer when an earlier test of this process used one)
		int pills = pool.BackPack.GetItemByGuid(3000003).ItemCount;
		Assert.Contains(pills.ToString(), Cell(101000003).m_ItemCount.text);

		GameObject tip = OpenTipOf(101000003);
		Assert.Equal("经验丹", World.Label(tip, "Panel/Left/Name"));
		Assert.Equal(StrDictionary.GetClientDictionaryString(1662147), World.Label(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem/Label"));
		World.Click(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem");
		Assert.Contains("\"ItemGuid\":3000003", World.Sent("CG_USE_ITEM"));
		Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(3000003).ItemCount == pills - 1));
		Assert.True(World.RunUntil(() => Cell(101000003).m_ItemCount.text.Contains((pills - 1).ToString())));
		UIManager.CloseUI(UIInfo.BAG);
	}

	// Medicine at full health: the use is refused with its tip, nothing is sent.
	[Fact]
	public void MedicineAtFullHealthShowsItsTip()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		GameObject tip = OpenTipOf(101000002);
		World.Click(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem");
		Assert.True(World.TipShown(1710));
		Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_USE_ITEM "));
		UIManager.CloseUI(UIInfo.BAG);
	}

	// An item tip has no close node: a tap on empty screen (a mouse-down that hits none of its nodes) closes it.
	[Fact]
	public void ATapOnEmptyScreenClosesTheItemTip()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		OpenTipOf(101000003);
		Input.Tap();
		Assert.True(World.RunUntil(() => World.UI(UIInfo.CommonItemTipsUI) == null));
		UIManager.CloseUI(UIInfo.BAG);
	}

	// The bag title's currencies: the bound coin and bound diamonds of the server's GC_Sync_Coin (the third, system points,
	// no message carries).
	[Fact]
	public void TheBagTitleShowsTheBoundCoinAndDiamondsTheServerSends()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		string coin = "GC_Sync_Coin {\"m_Money\":" + pool.Money.GetMoneyByType(0) + ",\"m_YuanBao\":" + pool.Money.GetMoneyByType(1)
			+ ",\"m_VipLvl\":" + pool.VipLvl + ",\"m_PkValue\":" + pool.PkValue + ",\"m_CardScore\":" + pool.Money.GetMoneyByType(8) + ",\"m_IsNoTip\":true";
		try
		{
			World.Send(coin + ",\"m_BindMoney\":500,\"m_BindYuanBao\":30}");
			Assert.True(World.RunUntil(() => pool.Money.GetMoneyByType(Shark.MONEYTYPE.MONEY_BOUND_ZUANSHI) == 30));
			World.Click(BagButton);
			Assert.NotNull(World.WaitUI(UIInfo.BAG));
			Assert.Equal("500", World.Label("BAG/UICommonTitle/Money0/Num"));
			Assert.Equal("30", World.Label("BAG/UICommonTitle/Money1/Num"));
		}
		finally
		{
			World.Send(coin + "}");
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// The resolve tab (分解): its click shows the resolve page with the items that may be decomposed; the decompose button
	// with nothing chosen shows its tip; a double-clicked iron ore goes into the resolve list and the button sends
	// CG_DecomposeItem_Ask, the server's answer takes the ore out.
	[Fact]
	public void TheResolveTabDecomposesTheChosenOre()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		const string Page = "BAG/AtrBagPanel/RESOLVEITEMPANEL/ResolveItemBg";
		try
		{
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ResolveTab/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Equal(2, World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().Count(c => c.Item != null));
			World.Click(Page + "/BottomBtn/DecomposeBtn");
			Assert.True(World.TipShown(11641));
			GameObject ore = Cell(101000005).gameObject;
			ore.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			ore.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			ore.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
			Assert.Equal(101000005, World.Find(Page + "/ResolveItemsContainer/0").GetComponent<UIItemCtrl>().Item.ItemId);
			World.Click(Page + "/BottomBtn/DecomposeBtn");
			Assert.Contains("3000008", World.Sent("CG_DecomposeItem_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000008) == null));
		}
		finally
		{
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/AllItemTab/InactiveBtn");
			UIManager.CloseUI(UIInfo.BAG);
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000008,\"ItemId\":101000005,\"ItemCount\":4}],\"IsNoTip\":true}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000008) != null);
		}
	}

	// An ore put in the resolve list is let go when the player leaves the tab: back on the resolve tab the list is empty
	// and the decompose button shows its nothing-chosen tip, it sends nothing.
	[Fact]
	public void TheResolveListIsEmptyAgainAfterTheTabIsLeft()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		const string Tabs = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/";
		const string Page = "BAG/AtrBagPanel/RESOLVEITEMPANEL/ResolveItemBg";
		try
		{
			World.Click(Tabs + "ResolveTab/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			GameObject ore = Cell(101000005).gameObject;
			ore.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			ore.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			ore.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
			Assert.NotNull(World.Find(Page + "/ResolveItemsContainer/0").GetComponent<UIItemCtrl>().Item);

			World.Click(Tabs + "AllItemTab/InactiveBtn");
			World.Click(Tabs + "ResolveTab/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Null(World.Find(Page + "/ResolveItemsContainer/0").GetComponent<UIItemCtrl>().Item);
			World.Click(Page + "/BottomBtn/DecomposeBtn");
			Assert.True(World.TipShown(11641));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_DecomposeItem_Ask "));
		}
		finally
		{
			World.Click(Tabs + "AllItemTab/InactiveBtn");
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// An item description's line-break marker (#r) is shown as a line break in its tip.
	[Fact]
	public void TheItemTipShowsTheDescriptionsLineBreaks()
	{
		World.Enter();
		FB_CommonItem pill = FB_CommonItemProvider.Instance.GetDataById(101000003);
		string tips = pill.Tips;
		pill.Tips = "使用后获得经验。#r每日可用";
		try
		{
			World.Click(BagButton);
			Assert.NotNull(World.WaitUI(UIInfo.BAG));
			Assert.Equal("使用后获得经验。\n每日可用", World.Label(OpenTipOf(101000003), "Panel/Left/Explain/Explain/Desc"));
		}
		finally
		{
			pill.Tips = tips;
			Input.Tap();
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
