using System.Linq;
using UnityEngine;
using Xunit;

// The guardian renewal (ShouHuRenew, 258): an expired guardian in the bag; its tip's first button (续费) opens the
// renewal window with the guardian's prices (FB_ShouHuBase) and attributes; a renewal sends CG_RenewShouHu_Ask and the
// server's answer makes the guardian run again: its tip's button is 穿戴 once more. From level 90 the skill bar's guardian
// button shows the worn guardian (component 10); with no guardian of the other kind in the bag its click shows tip 9501,
// with one (刃之守护, from the server) it sends CG_EQUIP_ITEM and the answer puts it on.
[Collection("network")]
public class P2ShouHuRenewTests
{
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";
	const string Btn = "One/BtnList/BtnList/Grid/TipsBtnItem";

	static GameObject GuardianTip()
	{
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		World.RunFrames(2);
		World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 2000258)
			.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return World.WaitUI(UIInfo.CommonEquipTipsUI);
	}

	[Fact]
	public void TheSkillBarsGuardianButtonPutsOnTheOtherGuardian()
	{
		const string Btn = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/BtnGrid/ShouHu";
		World.Enter();
		var pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level;
		try
		{
			// the login's role wears 灵狐护符 (3000024): put on again if a test took it off
			if (pool.EquipPack.GetItemByGuid(3000024) == null)
			{
				World.Send("GC_EQUIP_ITEM_RET {\"EquipGuid\":3000024,\"UnEquipGuid\":0,\"OptResult\":6}");
			}
			// the button shows from level 90 (the login's role is 35: set as data)
			pool.AttrData.Level = 90;
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerLevel);
			Assert.True(World.RunUntil(() => World.Find(Btn) != null && World.Label(Btn + "/Name") == "灵狐护符"));
			World.Drain();
			World.Click(Btn);
			Assert.True(World.TipShown(9501));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_EQUIP_ITEM"));

			// the server gives a guardian of the other kind: the button puts it on in the charm's place
			World.Send("GC_Add_ITEM {\"m_lstEquip\":[{\"ItemGuid\":2000259,\"ItemId\":110010063,\"ActiveTime\":99999999999999}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(2000259) != null));
			World.Click(Btn);
			Assert.Contains("\"EquipGuid\":2000259,\"GuidSwap\":3000024", World.Sent("CG_EQUIP_ITEM"));
			Assert.True(World.TipShown(9502));
			Assert.True(World.RunUntil(() => World.Label(Btn + "/Name") == "刃之守护"));
		}
		finally
		{
			if (pool.EquipPack.GetItemByGuid(2000259) != null)
			{
				World.Send("GC_EQUIP_ITEM_RET {\"EquipGuid\":3000024,\"UnEquipGuid\":2000259,\"OptResult\":4}");
			}
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":2000259,\"m_nItemCount\":1}");
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(2000259) == null && pool.EquipPack.GetItemByGuid(3000024) != null));
			pool.AttrData.Level = level;
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerLevel);
		}
	}

	[Fact]
	public void AnExpiredGuardianIsRenewed()
	{
		World.Enter();
		try
		{
			GameObject tip = GuardianTip();
			Assert.Equal("续费", World.Label(tip, Btn + "/Label"));
			World.Click(tip, Btn);
			Assert.NotNull(World.WaitUI(UIInfo.ShouHuRenew));
			Assert.True(World.RunUntil(() => World.Label("ShouHuRenew/Tag/MoneyBtn/Label") == "200"));
			Assert.Equal("300", World.Label("ShouHuRenew/Tag/BindMoneyBtn/Label"));
			Assert.StartsWith("+", World.Label("ShouHuRenew/Tag/Attr/Table/0/BaseValue"));
			World.Click("ShouHuRenew/Tag/MoneyBtn");
			Assert.Contains("\"IsYuanBao\":true", World.Sent("CG_RenewShouHu_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(2000258).ActiveTime > 1));
			World.Click("ShouHuRenew/CloseBtn");
			Assert.Equal("穿戴", World.Label(GuardianTip(), Btn + "/Label"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			UIManager.CloseUI(UIInfo.ShouHuRenew);
			UIManager.CloseUI(UIInfo.BAG);
			// the guardian expired again, as the server sent it on entering
			World.Send("GC_UpdateEquip {\"EquipItem\":{\"ItemGuid\":2000258,\"ItemId\":110010043,\"ActiveTime\":1}}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(2000258).ActiveTime == 1));
		}
	}
}
