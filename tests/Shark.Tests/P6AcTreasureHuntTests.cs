using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// 活动寻宝 (AcTreasureHuntMainPanel 525; UI_Index.UI_ActiveRebate and UIInfo.AcTreasHuntMainUI are it): the activity menu's
// row 1500 opens it on its hunt tab's entrance page (the treasures of FB_ActivityAncientSealSearch, the server's progress); a
// treasure not opened tips, the first opens its cells; a barrier tips, a cell that can be dug sends CG_SearchAncientSeal and
// shows what the server found; the progress reward sends CG_RewardAncientSeal; the discount tab buys once. The 上古探宝铲's
// 使用 opens it straight on the first treasure.
[Collection("network")]
public class P6AcTreasureHuntTests
{
	const string Row = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/AcTreasHunt";
	const string Page = "AcTreasureHuntMainPanel/PanelContainer/AcTreasureHuntUI/Container/";
	const string Hunt = Page + "Hunt/";

	static GameObject Cell(int index)
	{
		return World.Find(Hunt + "ScrollView/Cells").transform.GetChild(index).gameObject;
	}

	[Fact]
	public void TheMenuRowOpensTheHuntAndACellIsDug()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Row) != null));
		World.Click(Row);
		World.WaitUI(UIInfo.AcTreasureHuntMainPanel);
		try
		{
			Assert.Equal("上古遗迹", World.Label(Page + "HuntEnter/1/Item/Name"));
			Assert.Equal("30%", World.Label(Page + "HuntEnter/1/Item/Slider"));
			World.Click(Page + "HuntEnter/2/Item/Btn");
			Assert.True(World.TipShown(2120010));
			World.Click(Page + "HuntEnter/1/Item/Btn");
			Assert.Equal("探索进度：30%", World.Label(Hunt + "Progress/Label"));
			Assert.Equal(20, World.Find(Hunt + "ScrollView/Cells").transform.childCount);
			World.Click(Cell(6), "Btn");
			Assert.True(World.TipShown(2120026));
			World.Click(Cell(2), "Btn");
			Assert.Contains("\"SearchType\":1,\"SearchLevel\":2", World.Sent("CG_SearchAncientSeal"));
			Assert.True(World.RunUntil(() => World.Label(Hunt + "Progress/Label") == "探索进度：40%"));
			Assert.Equal(101000003, Cell(2).transform.Find("ItemRoot/Item").GetComponent<UIItemCtrl>().Item.ItemId);
			World.Click(Hunt + "Awards/Grid/Award/LingQuBtn");
			Assert.Contains("\"RewardLevel\":10011", World.Sent("CG_RewardAncientSeal"));
			Assert.True(World.RunUntil(() => World.Find(Hunt + "Awards/Grid/Award/LingQuBtn") == null));

			World.Click("AcTreasureHuntMainPanel/RightTabBtns/Tab1/2");
			const string Tag = "AcTreasureHuntMainPanel/PanelContainer/AcDisShopUI/ScrollView/Grid/Tag[1]/";
			Assert.Equal("寻宝福利", World.Label(Tag + "Name"));
			World.Click(Tag + "BuyBtn");
			Assert.Contains("\"TabId\":1", World.Sent("CG_BuyAncientSealShop"));
			Assert.True(World.RunUntil(() => World.Label(Tag + "Limit") == "限购：[FF5D6B]0[-]/1"));
			World.Click(Tag + "BuyBtn");
			Assert.True(World.TipShown(2120036));
		}
		finally
		{
			World.Click("AcTreasureHuntMainPanel/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.AcTreasureHuntMainPanel));

		// the shovel's 使用 (its button 3301: tab 1, treasure 1)
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		try
		{
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(2);
			UIItemCtrl cell = World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table")
				.GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == 102800003);
			cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			tip.GetComponentsInChildren<TipsBtnItem>().First().gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.WaitUI(UIInfo.AcTreasHuntMainUI);
			Assert.Equal("上古遗迹", World.Label(Hunt + "Name"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.AcTreasureHuntMainPanel);
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
			// what the dig, the reward and the shop gave taken back, the shovel given back
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100111,\"m_nItemCount\":2}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100112,\"m_nItemCount\":2}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100113,\"m_nItemCount\":5}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100114,\"m_nItemCount\":5}");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":6100110,\"ItemId\":102800003,\"ItemCount\":1}],\"IsNoTip\":true}");
		}
	}
}
