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
}
