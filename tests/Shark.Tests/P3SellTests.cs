using System.Linq;
using UnityEngine;
using Xunit;

// The bag's sale: an item tip's 出售 asks the server whether a second password guards the sale (CG_Level2PwdShow,
// type 5 = ELevel2PwdUnLockType.UI_Sell); the answer (show 0) goes on: a stack opens the count window on its sell
// page, whose OK sells (CG_ShopSell_Ask); the server takes the stack out and syncs the coin.
[Collection("network")]
public class P3SellTests
{
	[Fact]
	public void TheTipsSellButtonSellsTheIronOre()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		try
		{
			// the consumables page: the bag page's first 35 cells may not reach the ore
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(2);
			UIItemCtrl cell = World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table")
				.GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 3000008);
			cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == "出售")
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			string ask = World.Sent("CG_Level2PwdShow");
			Assert.Contains("\"type\":5", ask);
			Assert.Contains("3000008", ask);
			GameObject pop = World.WaitUI(UIInfo.PopBatchUsed);
			Assert.Equal("4", World.Label(pop, "Num/Label"));
			World.Click(pop, "OkBtn");
			Assert.Contains("\"ItemNums\":[4]", World.Sent("CG_ShopSell_Ask"));
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(3000008) == null));
			Assert.True(World.RunUntil(() => pool.Money.GetMoney_Money() == 20));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PopBatchUsed);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// The bag page's 出售 (SellBTn) with nothing sellable shows its tip; with the bones pushed (a consumable with a price) it
	// opens the sell window (TipSellItemUILogic, 255) listing them with their price; its 出售 sends CG_ShopSell_Ask.
	[Fact]
	public void TheBagsSellButtonOpensTheSellWindow()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		const string Sell = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/SellBTn";
		try
		{
			World.Click(Sell);
			Assert.True(World.TipShown(11658));
			Assert.Null(World.UI(UIInfo.TipSellItemUILogic));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000135,\"ItemId\":101000020,\"ItemCount\":3}],\"IsNoTip\":true}");
			World.Click(Sell);
			World.WaitUI(UIInfo.TipSellItemUILogic);
			Assert.Equal("[FBFFFF]3[-]", World.Label("TipSellItemUILogic/ScrollView/Grid/Cell/Item/Count"));
			Assert.Equal("8", World.Label("TipSellItemUILogic/Price"));
			World.Click("TipSellItemUILogic/SellBtn");
			Assert.Contains("\"ItemGuids\":[3000135]", World.Sent("CG_ShopSell_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000135) == null));
			Assert.Null(World.UI(UIInfo.TipSellItemUILogic));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipSellItemUILogic);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
