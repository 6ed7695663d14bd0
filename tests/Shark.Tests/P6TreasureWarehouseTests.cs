using System.Linq;
using Games.GlobeDefine;
using Shark;
using UnityEngine;
using Xunit;

// 寻宝仓库: the hunt window's warehouse tab (sub-panel 1901 + 8) asks CG_OpenTreasureWarehouse_Ask and shows what the
// server says the warehouse holds; taking all sends CG_OutTreasureWarehouse_Ask and the answer empties it; taking
// all from the empty warehouse tips 7907.
[Collection("network")]
public class P6TreasureWarehouseTests
{
	const string Page = "TreasureUI/PanelContainer/ItemTreasureWarehousePanel/";

	[Fact]
	public void TheWarehouseTabShowsTheItemsTakesThemAllAndTipsWhenEmpty()
	{
		World.Enter();
		try
		{
			P6TreasureTests.OpenFromTheTicketsTip();
			World.RunFrames(2); // the window's Start (the engine's call) picks its first tab
			World.Find("TreasureUI/Tabs/Grid").GetComponentsInChildren<UICommonRightDiamondTabItem>()
				.First(t => t.tabId == (int)GameDefine_Globe.TreasureUITag.WarehouseTag)
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Sent("CG_OpenTreasureWarehouse_Ask");
			Assert.True(World.RunUntil(() => World.Find(Page + "Items/ScrollView/Grid/0/Cell") != null
				&& World.Find(Page + "Items/ScrollView/Grid/1/Cell").GetComponent<UIItemCtrl>().Item?.ItemId == 101000002));
			Assert.Equal(101000001, World.Find(Page + "Items/ScrollView/Grid/0/Cell").GetComponent<UIItemCtrl>().Item.ItemId);
			World.Click(Page + "Down/AllGetBtn");
			World.Sent("CG_OutTreasureWarehouse_Ask");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.GetItemList().Count == 0));
			World.Click(Page + "Down/AllGetBtn");
			Assert.True(World.TipShown(7907));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_OutTreasureWarehouse_Ask "));
		}
		finally
		{
			P6TreasureTests.Close();
		}
	}
}
