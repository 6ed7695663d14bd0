using System.Linq;
using UnityEngine;
using Xunit;

// The offline card (TipGotoOffLineCard, 331): a 五小时离线卡 arriving in the bag shows on the HUD's quick-use notice, whose 使用
// opens the window (the offline time left, the card); two cards wanted of one held ask to buy the other with diamonds and,
// with none, open the recharge tip; the bag tip's 使用 opens it again (as ShenShouDonateNotePanel) and 确定 sends CG_USE_ITEM.
[Collection("network")]
public class P4OffLineCardTests
{
	const string Notice = "UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/";
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";

	[Fact]
	public void TheNoticeOpensTheCardWindowAndItsOkUsesTheCard()
	{
		World.Enter();
		var pool = GameManager.gameManager.PlayerDataPool;
		try
		{
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000091,\"ItemId\":102400001,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => World.Find(Notice + "panel/ItemName") != null && World.Label(Notice + "panel/ItemName") == "五小时离线卡"));
			World.Click(Notice + "Button");
			World.WaitUI(UIInfo.TipGotoOffLineCard);
			Assert.Equal("剩余离线时间：00:00", World.Label("TipGotoOffLineCard/Time"));
			World.Click("TipGotoOffLineCard/Num/AddBtn");
			Assert.Equal("2", World.Label("TipGotoOffLineCard/Num/Label"));
			World.Click("TipGotoOffLineCard/OkBtn");
			World.Click("MessageBox/OKBtn");
			Assert.NotNull(World.WaitUI(UIInfo.TipRecharge));
			UIManager.CloseUI(UIInfo.TipRecharge);

			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == 102400001)
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			Assert.Equal("五小时离线卡|使用", World.Label(tip, "Panel/Left/Name") + "|" + World.Label(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem/Label"));
			World.Click(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.TipGotoOffLineCard);
			World.Click("TipGotoOffLineCard/OkBtn");
			Assert.Equal("CG_USE_ITEM {\"ItemGuid\":4000091,\"ItemNum\":1,\"IsConfirmed\":false}", World.Sent("CG_USE_ITEM"));
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(4000091) == null));
			Assert.Null(World.UI(UIInfo.TipGotoOffLineCard));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipGotoOffLineCard);
			UIManager.CloseUI(UIInfo.BAG);
			if (pool.BackPack.GetItemByGuid(4000091) != null) World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000091,\"m_nItemCount\":1}");
			// the stand-in's other use answer (P3's, for the bag's exp pill) took one of those: it is given back
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000003,\"ItemId\":101000003,\"ItemCount\":1}],\"IsNoTip\":true}");
		}
	}
}
