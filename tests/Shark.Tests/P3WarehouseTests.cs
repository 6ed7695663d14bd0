/*
 * Drives the bag window through its GameObject paths with simulated OnClick messages, then checks
 * both the request lines sent and the player data that the server's replies change. Each test
 * enters the world, opens the bag from the skill bar and closes what it opened in finally, so a
 * failed assertion leaves no window open for the next test. TipButtonOf and Press are the shared
 * steps: pick a cell, open its tip, press a tip button, run a frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The bag's warehouse page (UIInfo.WAREHOUSE_ITEMLIST) and its sort button: with the warehouse open a bag cell's tip
// offers 存入 (CG_RequestAddItemToWarehouse), a warehouse cell's 取出 (CG_RequestDeleteItemFromWarehouse); the
// server's answers move the items. The sort button sends CG_SortItemBag for the two stacks of town scrolls.
[Collection("network")]
public class P3WarehouseTests
{
	/// <summary>
	/// Root of the bag panel; its tabs, item table and sort button are all addressed below this
	/// path.
	/// </summary>
	const string Bag = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL";
	const string Warehouse = "BAG/AtrBagPanel/WAREHOUSE_ITEMLIST";

	/// <summary>
	/// Finds the first cell under cells holding itemId (empty cells have a null Item and are
	/// skipped), clicks it, waits for the tip window tipUI and returns that tip's first
	/// TipsBtnItem; First throws when no cell holds the item, so the test fails at that point.
	/// </summary>
	static GameObject TipButtonOf(string cells, int itemId, int tipUI)
	{
		UIItemCtrl cell = World.Find(cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == itemId);
		cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject tip = World.WaitUI(tipUI);
		return tip.GetComponentsInChildren<TipsBtnItem>().First().gameObject;
	}

	/// <summary>
	/// Runs one frame after the click so that what the click does at once is in place before the
	/// caller asserts; server answers still need RunUntil.
	/// </summary>
	static void Press(GameObject button)
	{
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(1);
	}

	[Fact]
	public void TheWarehouseStoresAndGivesBackItems()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			World.Click(Bag + "/RightTabBtns/WarehouseTab/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Warehouse) != null));
			// The capacity label is the warehouse list's item count over a fixed 35, e.g. 4 stored
			// items read "4/35".
			Assert.Equal(pool.WarehouseData.WarehouseList.GetItemCount() + "/35", World.Label(Warehouse + "/Capacity"));

			// the medicine may not go in: its tip, nothing sent
			Press(TipButtonOf(Bag + "/RightItemsPanel/ItemsBg/Scroll View/Table", 101000002, UIInfo.CommonItemTipsUI));
			Assert.True(World.TipShown(82002));
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);

			// Equipment opens CommonEquipTipsUI rather than the item tip, and with the warehouse
			// page open its first button reads 存入.
			GameObject store = TipButtonOf(Bag + "/RightItemsPanel/ItemsBg/Scroll View/Table", 201000002, UIInfo.CommonEquipTipsUI);
			Assert.Equal("存入", World.Label(store, "Label"));
			Press(store);
			// The request carries the bag item's guid; the item shows up in the warehouse list
			// only once the server's answer is handled, hence RunUntil.
			Assert.Contains("3000012", World.Sent("CG_RequestAddItemToWarehouse"));
			Assert.True(World.RunUntil(() => pool.WarehouseData.WarehouseList.GetItemByGuid(3000012) != null));

			// Taking out starts from the warehouse grid, by item id 101000004; its guid 3000201
			// must then reach BackPack.
			Press(TipButtonOf(Warehouse + "/Scroll View/Grid", 101000004, UIInfo.CommonItemTipsUI));
			Assert.Contains("3000201", World.Sent("CG_RequestDeleteItemFromWarehouse"));
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(3000201) != null));
			Assert.True(World.TipShown(82004));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	[Fact]
	public void TheSortButtonMergesTheStacksAndRefusesTooSoon()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			// The sort request carries -1; the answer merges guid 3000006 into 3000005, so the
			// first is gone and the second holds 5.
			World.Click(Bag + "/RightItemsPanel/ClearUpBtn");
			Assert.Contains("-1", World.Sent("CG_SortItemBag"));
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(3000006) == null && pool.BackPack.GetItemByGuid(3000005).ItemCount == 5));
			World.Click(Bag + "/RightItemsPanel/ClearUpBtn");
			Assert.True(World.TipShown(2132));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// A stack's tip: 拆分 opens the count window (PopBatchUsed, 80); its OK sends CG_SplitItem_Ask, the answer adds the new stack.
	[Fact]
	public void TheSplitButtonSplitsAStack()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			// Here the cell is picked by guid, not by item id, because the new stack from the
			// split will share the same item id.
			UIItemCtrl cell = World.Find(Bag + "/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 3000005);
			cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			// The tip has more than one button, so this one is chosen by its label instead of
			// taking the first.
			Press(tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == "拆分").gameObject);
			GameObject pop = World.WaitUI(UIInfo.PopBatchUsed);
			// The count window starts at 1, so OK asks to split off a single item, which arrives
			// as guid 3000007.
			Assert.Equal("1", World.Label(pop, "Num/Label"));
			World.Click(pop, "OkBtn");
			Assert.Contains("\"ItemCount\":1", World.Sent("CG_SplitItem_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000007) != null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PopBatchUsed);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
