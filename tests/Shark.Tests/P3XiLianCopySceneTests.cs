/*
 * Opens the XiLian entry window from a stone in the bag and checks its title, cost line, rewards
 * and enter button, first without a ticket and then after a simulated GC_Add_ITEM adds one. The
 * finally block closes the windows and sends GC_Delet_ITEM for both added guids, so the bag is as
 * it was for later tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A XiLian stone in the bag (FB_CommonItem ItemButtonID 303): its tip's use button opens the XiLian copy scene's entry
// (XiLianFuBenEnterUI, 584) with the ticket it costs (FB_CopySceneLimit 1410) and the rewards; without the ticket the
// entry shows its tip and sends nothing, with one it asks to go (CG_RequestGoToCopyScene 1410).
[Collection("network")]
public class P3XiLianCopySceneTests
{
	/// <summary>
	/// Path prefix of the entry window's widgets.
	/// </summary>
	const string W = "XiLianFuBenEnterUI/";

	/// <summary>
	/// Opens the bag on its consumables tab, waits until the stone's cell (guid 3000130) is built,
	/// clicks it and the tip's first button; the lambda assigns cell so the found cell can be
	/// clicked after RunUntil returns.
	/// </summary>
	static void OpenEntry()
	{
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
		UIItemCtrl cell = null;
		Assert.True(World.RunUntil(() => (cell = World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table")
			.GetComponentsInChildren<UIItemCtrl>().FirstOrDefault(c => c.Item != null && c.Item.ItemGuid == 3000130)) != null));
		cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.WaitUI(UIInfo.CommonItemTipsUI);
		World.Click("CommonItemTipsUI/Panel/BtnList/BtnList/Grid/TipsBtnItem");
		World.WaitUI(UIInfo.XiLianFuBenEnterUI);
	}

	[Fact]
	public void TheStonesTipOpensTheEntryWhichAsksForTheTicket()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000130,\"ItemId\":103300001,\"ItemCount\":7}],\"IsNoTip\":true}");
		try
		{
			OpenEntry();
			Assert.Equal("洗练副本", World.Label(W + "UICommonTitle/Title"));
			// Without a ticket the count reads 0/1 with the 0 wrapped in an extra colour tag; with
			// one it reads 1/1 without that tag.
			Assert.Equal("[FBFFFF][FF5D6B]0[-]/1[-]", World.Label(W + "Cost/Count"));
			Assert.Equal(3, World.Find(W + "Reward/ScrollView/Grid").GetComponentsInChildren<UIItemCtrl>().Length);
			World.Drain();
			World.Click(W + "EnterBtn");
			Assert.True(World.TipShown(15100106));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToCopyScene"));
			World.Click(W + "UICommonTitle/Close");

			// The ticket item 103300002 is added after the close above, so the entry is opened
			// again to show the new count.
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000131,\"ItemId\":103300002,\"ItemCount\":1}],\"IsNoTip\":true}");
			OpenEntry();
			Assert.Equal("[FBFFFF]1/1[-]", World.Label(W + "Cost/Count"));
			World.Click(W + "EnterBtn");
			Assert.Contains("\"CopySceneId\":1410", World.Sent("CG_RequestGoToCopyScene"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.XiLianFuBenEnterUI);
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000130,\"m_nItemCount\":7}");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000131,\"m_nItemCount\":1}");
		}
	}
}
