using System.Linq;
using UnityEngine;
using Xunit;

// 寻宝 (TreasureHuntMainUI 434): the 寻宝令's tip 使用 opens it on its item treasure page (sub-panel 1904): the wheel's
// prizes (FB_HuanLeXunBao), the tickets held, the treasure value; one hunt asks CG_Level2PwdShow 14, then with a ticket
// CG_TreasureItem_Ask 0; the wheel stops on the prize and the result window (TreasureShowUI 251) shows it. Without a
// ticket the hunt asks first whether to pay YuanBao for it (7901).
[Collection("network")]
public class P6TreasureTests
{
	const string Page = "TreasureUI/PanelContainer/ItemTreasurePanel/";

	internal static void OpenFromTheTicketsTip()
	{
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		// the consumables page: the bag page's first 35 cells may not reach the ticket
		World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
		World.RunFrames(2);
		UIItemCtrl cell = World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table")
			.GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 6100001);
		cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
		tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == "使用")
			.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.WaitUI(UIInfo.TreasureHuntMainUI);
		Assert.True(World.RunUntil(() => World.Find(Page + "Slider/Progress") != null));
	}

	internal static void Close()
	{
		UIManager.CloseUI(UIInfo.TreasureShowUI);
		UIManager.CloseUI(UIInfo.TreasureHuntMainUI);
		UIManager.CloseUI(UIInfo.CommonItemTipsUI);
		UIManager.CloseUI(UIInfo.BAG);
	}

	[Fact]
	public void TheTicketsTipOpensTheHuntAndOneHuntShowsItsPrize()
	{
		World.Enter();
		try
		{
			OpenFromTheTicketsTip();
			Assert.Contains("\"Type\":1", World.Sent("CG_OpenTreasureItemPanel_Ask"));
			Assert.Equal("强化石", World.Find(Page + "ItemList/0/GameObject/SquareItemBig").GetComponent<UIItemCtrl>().Item.GetCommonItemTab.Name);
			Assert.Equal(101000002, World.Find(Page + "ItemList/1/SquareItemBig").GetComponent<UIItemCtrl>().Item.ItemId);
			Assert.Equal("3", World.Label(Page + "Count"));
			Assert.True(World.RunUntil(() => World.Label(Page + "Slider/Progress") == "120/1000"));

			World.Click(Page + "OneBtn/Bg");
			Assert.Contains("\"type\":14", World.Sent("CG_Level2PwdShow"));
			Assert.Contains("\"Type\":0", World.Sent("CG_TreasureItem_Ask"));
			GameObject show = World.WaitUI(UIInfo.TreasureShowUI);
			Assert.True(World.RunUntil(() => show.transform.Find("ScrollView/Grid").childCount == 1));
			Assert.Equal("130", World.Label(show, "TreasureValueInfo/Num"));
			Assert.Equal("10", World.Label(show, "TreasureInfo/Num"));
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void WithoutATicketTheHuntAsksToPayYuanBao()
	{
		World.Enter();
		try
		{
			OpenFromTheTicketsTip();
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100001,\"m_nItemCount\":" + World.Label(Page + "Count") + "}");
			World.Click(Page + "OneBtn/Bg");
			Assert.Contains("\"type\":14", World.Sent("CG_Level2PwdShow"));
			Assert.True(World.TextShown("寻宝令不足，是否花费20元宝寻宝1次？"));
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":6100001,\"ItemId\":102500014,\"ItemCount\":3}],\"IsNoTip\":true}");
			Close();
		}
	}
}
