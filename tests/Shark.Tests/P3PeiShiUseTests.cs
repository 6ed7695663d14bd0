/*
 * Gives a frame through a server item message, finds its cell on the consumables tab, opens the
 * cell's tip and presses its button; the test does this twice with the same item and checks the
 * request and owned state, then the decompose prompt, and finally closes whatever is still open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A PeiShi item in the bag (白银头像框, FB_CommonItem ItemButtonID 1700): its tip's use button sends CG_Peishi_Ask, the answer
// (GC_PeiShi_Ret, OptType 0) adds the PeiShi ("佩饰激活成功"); a second frame of one already owned asks to decompose instead.
[Collection("network")]
public class P3PeiShiUseTests
{
	/// <summary>
	/// Needs the bag window already open, since every path clicked lies under BAG.
	/// </summary>
	static void UseFrame(long guid)
	{
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":" + guid + ",\"ItemId\":150300002,\"ItemCount\":1}],\"IsNoTip\":true}");
		World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
		UIItemCtrl cell = null;
		// Polls because the new stack shows up only after the table refreshes; FirstOrDefault
		// gives null until then.
		Assert.True(World.RunUntil(() => (cell = World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table")
			.GetComponentsInChildren<UIItemCtrl>().FirstOrDefault(c => c.Item != null && c.Item.ItemGuid == guid)) != null));
		cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
		// Single() throws unless the tip shows exactly one button.
		tip.GetComponentsInChildren<TipsBtnItem>().Single().gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	[Fact]
	public void TheSilverFrameBecomesAPeiShi()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			UseFrame(3000094);
			string ask = World.Sent("CG_Peishi_Ask");
			Assert.Contains("\"ID\":150300002", ask);
			Assert.Contains("\"ItemGuid\":3000094", ask);
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.PeiShiData.IsContains(150300002)));
			Assert.True(World.TipShown(8104));

			// Same ItemId, now owned, so the prompt appears instead of a request.
			UseFrame(3000095);
			Assert.True(World.RunUntil(() => World.TextShown("已拥有该佩饰，是否前往分解？")));
		}
		finally
		{
			// Dismisses the decompose prompt only when it is present.
			if (World.Find("MessageBox/CancelBtn") != null) World.Click("MessageBox/CancelBtn");
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
