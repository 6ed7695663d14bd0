using Games.Item;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Equipment, as the player wears it: in the bag an equipment cell opens the equipment tip (UIInfo.CommonEquipTipsUI);
// its equip button sends CG_EQUIP_ITEM and the server's GC_EQUIP_ITEM_RET moves the piece into the worn slots.
[Collection("network")]
public class P3EquipTests
{
	const string BagButton = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag";
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";

	static UIItemCtrl Cell(int itemId)
	{
		return World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == itemId);
	}

	[Fact]
	public void TheEquipTipsEquipButtonWearsTheSword()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		Cell(201000001).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject tip = World.WaitUI(UIInfo.CommonEquipTipsUI);
		Assert.NotNull(tip);
		Assert.Contains("青锋剑", World.Label(tip, "One/EquipTips/EquipTips/Name"));
		// its base attribute: attack
		Assert.Contains("攻击", World.Label(tip, "One/EquipTips/EquipTips/Base/Base/Grid/Attr0"));
		World.Click(tip, "One/BtnList/BtnList/Grid/TipsBtnItem");
		Assert.Contains("3000011", World.Sent("CG_EQUIP_ITEM"));
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(3000011) != null));
		// the role window's weapon slot shows it, the bag no longer holds it
		Transform show = World.UI(UIInfo.BAG).GetComponentInChildren<MainPlayerShowRoot>().transform;
		Assert.True(World.RunUntil(() => show.Find("Player/Container/Equips/MainWeapon").GetComponent<UIItemCtrl>().Item?.ItemGuid == 3000011));
		Assert.Null(GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000011));
		UIManager.CloseUI(UIInfo.BAG);
	}

	// A sword for the empty weapon slot arrives (玄铁重剑, in FB_CommonItem's level range): the HUD's auto-equip notice offers
	// it, its button sends CG_EQUIP_ITEM and the server's answer wears it; the notice closes.
	[Fact]
	public void TheAutoEquipNoticeOffersANewSwordAndItsButtonWearsIt()
	{
		const string Notice = "UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/";
		World.Enter();
		var data = GameManager.gameManager.PlayerDataPool;
		try
		{
			SendEnteringItems();
			World.Send("GC_Add_ITEM {\"m_lstEquip\":[{\"ItemGuid\":3000110,\"ItemId\":201000010,\"ActiveTime\":-1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => World.Find(Notice + "panel/ItemName") != null && World.Label(Notice + "panel/ItemName") == "玄铁重剑"));
			World.Click(Notice + "Button");
			Assert.Contains("3000110", World.Sent("CG_EQUIP_ITEM"));
			Assert.True(World.RunUntil(() => data.EquipPack.GetItemByGuid(3000110) != null && World.Find(Notice + "Button") == null));
		}
		finally
		{
			if (World.Find(Notice + "CloseBtn") != null)
			{
				World.Click(Notice + "CloseBtn");
			}
			SendEnteringItems();
		}
	}

	// the bag and the worn equipment as the server sent them on entering
	static void SendEnteringItems()
	{
		string line = System.IO.File.ReadAllLines(System.Array.Find(World.ReplyFiles(), f => f.EndsWith("P3.replies"))).First(l => l.StartsWith("CG_ENTER_SCENE_OK -> GC_ItemList "));
		World.Send(line.Substring("CG_ENTER_SCENE_OK -> ".Length));
		var data = GameManager.gameManager.PlayerDataPool;
		Assert.True(World.RunUntil(() => data.BackPack.GetItemByGuid(3000011) != null && data.EquipPack.GetItemByGuid(3000110) == null));
	}

	// A bag ring while a ring is worn: the tip compares the two (One: the worn ring, Two: the bag's, with its buttons);
	// the server's GC_UpdateEquip changes the worn ring's stars.
	[Fact]
	public void ASecondRingsTipComparesWithTheWornRingAndTheServerUpdatesTheWornOne()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 3000013).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonEquipTipsUI);
			Assert.True(World.RunUntil(() => tip.transform.Find("Two").gameObject.activeSelf));
			Assert.False(tip.transform.Find("One/EquipTips").gameObject.activeInHierarchy);
			Assert.Equal(2, tip.GetComponentsInChildren<EquipTipsUILogic>().Length);

			World.Send("GC_UpdateEquip {\"EquipItem\":{\"ItemGuid\":3000021,\"ItemId\":201000003,\"StarCount\":3,\"ActiveTime\":-1}}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(3000021).StartCount == 3));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
	// The bag ring's equip button while a ring is worn opens the ring choice (UIInfo.UIEquipRing 238): the worn ring on
	// the left, the right place empty; 戴上 on the right sends CG_EQUIP_ITEM for the bag ring (no ring swapped) and closes it.
	[Fact]
	public void ASecondRingsEquipButtonOpensTheRingChoiceWhichWearsItBesideTheFirst()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 3000013).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonEquipTipsUI);
			Assert.True(World.RunUntil(() => tip.transform.Find("Two").gameObject.activeSelf));
			World.Click(tip, "Two/BtnList/BtnList/Grid/TipsBtnItem");
			GameObject rings = World.WaitUI(UIInfo.UIEquipRing);
			Assert.True(World.RunUntil(() => rings.transform.Find("Left/ItemRoot").GetComponentInChildren<UIItemCtrl>()?.Item?.ItemGuid == 3000021));
			Assert.True(World.Find("UIEquipRing/Btns/ChangeBtnL").activeSelf);
			Assert.False(rings.transform.Find("Right/ItemRoot").gameObject.activeSelf);
			World.Click("UIEquipRing/Btns/DressBtnR");
			Assert.Equal("CG_EQUIP_ITEM {\"EquipGuid\":3000013}", World.Sent("CG_EQUIP_ITEM"));
			Assert.Null(World.UI(UIInfo.UIEquipRing));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UIEquipRing);
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// The role window's guard slot (component 10): the worn charm's tip has 卸下 (the only take-off the tips offer). With a
	// full bag it sends nothing (ItemTool.CanUnEquipItem); with room it sends CG_UNEQUIP_ITEM and the answer moves the
	// charm into the bag.
	[Fact]
	public void TheGuardsTakeOffWaitsForRoomInTheBagThenTakesTheCharmOff()
	{
		World.Enter();
		World.Click(BagButton);
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		CItemContainer bag = GameManager.gameManager.PlayerDataPool.BackPack;
		int free = bag.GetCanContainerSize();
		string stacks = string.Join(",", Enumerable.Range(0, free).Select(i => "{\"ItemGuid\":" + (3000300 + i) + ",\"ItemId\":101000002,\"ItemCount\":1}"));
		try
		{
			Assert.True(World.RunUntil(() => World.UI(UIInfo.BAG).GetComponentInChildren<MainPlayerShowRoot>() != null));
			Transform slot = World.UI(UIInfo.BAG).GetComponentInChildren<MainPlayerShowRoot>().transform.Find("Player/Container/Equips/ShouHu");
			Assert.True(World.RunUntil(() => slot.GetComponent<UIItemCtrl>().Item?.ItemGuid == 3000024));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[" + stacks + "],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => bag.GetCanContainerSize() <= 0));
			slot.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonEquipTipsUI);
			Assert.Equal("卸下", World.Label(tip, "One/BtnList/BtnList/Grid/TipsBtnItem/Label"));
			World.Click(tip, "One/BtnList/BtnList/Grid/TipsBtnItem");
			Assert.DoesNotContain(World.SentDuring(1), l => l.Contains("CG_UNEQUIP_ITEM"));

			for (int i = 0; i < free; i++)
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":" + (3000300 + i) + ",\"m_nItemCount\":1}");
			}
			Assert.True(World.RunUntil(() => bag.GetCanContainerSize() == free));
			slot.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonEquipTipsUI), "One/BtnList/BtnList/Grid/TipsBtnItem");
			Assert.Contains("3000024", World.Sent("CG_UNEQUIP_ITEM"));
			Assert.True(World.RunUntil(() => bag.GetItemByGuid(3000024) != null));
			Assert.Null(slot.GetComponent<UIItemCtrl>().Item);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// A sword of a later job stage (天问剑, MenPaiRequire 28: 逍遥's eighth change; the role is 逍遥 20 at stage 4): its
	// tip's 穿戴 shows the job-stage tip and sends nothing.
	[Fact]
	public void ASwordOfALaterJobStageShowsItsTipAndIsNotWorn()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstEquip\":[{\"ItemGuid\":3000099,\"ItemId\":201000009,\"ActiveTime\":-1}],\"IsNoTip\":true}");
		try
		{
			World.Click(BagButton);
			Assert.NotNull(World.WaitUI(UIInfo.BAG));
			// the equipment page (the bag's first 35 cells hold other items)
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/EquipmentTab/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().Any(c => c.Item?.ItemGuid == 3000099)));
			Cell(201000009).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonEquipTipsUI);
			tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == StrDictionary.GetClientDictionaryString(1662151))
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.TipShown(11668));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_EQUIP_ITEM"));
		}
		finally
		{
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000099,\"m_nItemCount\":1}");
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			if (World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/AllItemTab/InactiveBtn") != null)
			{
				World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/AllItemTab/InactiveBtn");
			}
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	// A world notice's shown item that is no equipment (兽骨): the server's GC_LookWordNoticeEquip_Ret opens its item tip
	// only, no equipment tip (whose FB_TipsEquipList row it has not) over it.
	[Fact]
	public void AWorldNoticesBonesOpenTheItemTipOnly()
	{
		World.Enter();
		List<string> errors = new List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (text.Contains("Exception")) errors.Add(text); };
		try
		{
			Application.logMessageReceived += keep;
			World.Send("GC_LookWordNoticeEquip_Ret {\"Equip\":{\"Id\":101000020,\"Equip\":{\"ItemGuid\":-1,\"ItemId\":101000020,\"ActiveTime\":-1}}}");
			World.WaitUI(UIInfo.CommonItemTipsUI);
			World.RunFrames(10);
			Assert.Null(World.UI(UIInfo.CommonEquipTipsUI));
			Assert.Empty(errors);
		}
		finally
		{
			Application.logMessageReceived -= keep;
			UIManager.CloseAllTipUI();
			GameManager.gameManager.OtherPlayerData.IsOtherTips = false;
		}
	}
}
