using System.Linq;
using UnityEngine;
using Xunit;

// Bag gifts: the 自选宝箱's 使用 (its use logic OpenBagGift, UseParam 291) opens SelectGiftPanel on FB_BagTreasure's three
// choices and how many to open (at most the boxes held); the 特惠礼包's 使用 (button 1106, BagType 4) opens BuyGiftPanel
// (290) on its price and goods. Each sends CG_BagTreasure_Ask; the server's items come back.
[Collection("network")]
public class P6BagGiftTests
{
	static void UseFromTheBag(long guid)
	{
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
		World.RunFrames(2);
		UIItemCtrl cell = World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table")
			.GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == guid);
		cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
		tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == "使用")
			.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	[Fact]
	public void TheGiftsOpenTheirWindowsAndSendTheChoice()
	{
		World.Enter();
		try
		{
			UseFromTheBag(6100101);
			World.WaitUI(UIInfo.SelectGiftPanel);
			Assert.Equal("自选宝箱", World.Label("SelectGiftPanel/TopName"));
			Assert.Equal(3, World.Find("SelectGiftPanel/Grid").transform.childCount);
			World.Click("SelectGiftPanel/Slider/AddBtn");
			Assert.Equal("2", World.Label("SelectGiftPanel/Slider/Num"));
			// more than the two boxes held: the code's tip
			World.Click("SelectGiftPanel/Slider/AddBtn");
			Assert.True(World.TipShown(130002));
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			World.Click("SelectGiftPanel/Grid/101000002");
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			World.Click("SelectGiftPanel/OpenBtn");
			Assert.Contains("\"Param\":1,\"ItemNum\":2", World.Sent("CG_BagTreasure_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102800001) == 0));
			Assert.Null(World.UI(UIInfo.SelectGiftPanel));

			UseFromTheBag(6100102);
			World.WaitUI(UIInfo.BuyGiftPanel);
			Assert.Equal("68", World.Label("BuyGiftPanel/NowMoney"));
			Assert.Equal("198", World.Label("BuyGiftPanel/OldMoney"));
			Assert.Equal("5", World.Label("BuyGiftPanel/Grid/0/ItemCountTxt/label"));
			World.Click("BuyGiftPanel/OpenBtn");
			Assert.Contains("\"ItemId\":102800002", World.Sent("CG_BagTreasure_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102800002) == 0));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SelectGiftPanel);
			UIManager.CloseUI(UIInfo.BuyGiftPanel);
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
			// the items the gifts gave taken back, the gifts given back
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100103,\"m_nItemCount\":40}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100104,\"m_nItemCount\":5}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100105,\"m_nItemCount\":2}");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":6100101,\"ItemId\":102800001,\"ItemCount\":2},{\"ItemGuid\":6100102,\"ItemId\":102800002,\"ItemCount\":1}],\"IsNoTip\":true}");
		}
	}
}
