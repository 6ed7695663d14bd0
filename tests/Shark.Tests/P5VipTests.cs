using System.Linq;
using UnityEngine;
using Xunit;

// The VIP window's privileges tab (VipTag, sub-panel 207, VipUILogic), opened by the HUD's VIP button: for a role below VIP 1 (VIP 0 typed on the server) the three VIP cards with
// their prices (FB_ShopItem) and the picked card's privileges (FB_VIPPower, FB_StrDictionary); the BaiJin card's
// activate button sends CG_BuyVipCard (the ZhiZhun card, dearer than the role's diamonds, opens the cash tip 3017) and the server's new VIP level shows the VIP levels' page (VIP 2's privileges).
[Collection("network")]
public class P5VipTests
{
	const string Page = "VIPMainPanel/PanelContainer/VipUILogic/";

	[Fact]
	public void TheVipCardsShowTheirPrivilegesAndACardIsBought()
	{
		World.Enter();
		// a role below VIP 1 (typed on the server; the role enters as VIP 2)
		World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":0,\"VIPExp\":0,\"VIPTime\":0}}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.VipLvl == 0, 5));
		// the HUD's VIP button opens the window on its VIP tab (EVIPPanelTag.VipPrivilege)
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
		try
		{
			World.WaitUI(UIInfo.VIPMainPanel);
			Assert.True(World.RunUntil(() => World.Find(Page + "VipPanel1/Title") != null, 5));
			Assert.Equal("1280", World.Label(Page + "VipPanel1/Left/UIGrid/ZhiZhunVip/Cost"));
			Assert.Equal("680", World.Label(Page + "VipPanel1/Left/UIGrid/BaiJinVip/Cost"));
			Assert.Equal("至尊VIP特权", World.Label(Page + "VipPanel1/Title"));
			Assert.Equal(3, World.Find(Page + "VipPanel1/ScrollView/Table").transform.childCount);
			// the ZhiZhun card dearer than the role's diamonds: the cash tip
			World.Click(Page + "VipPanel1/ActiveBtn");
			World.WaitUI(UIInfo.CashTip);
			UIManager.CloseUI(UIInfo.CashTip);

			World.Click(Page + "VipPanel1/Left/UIGrid/BaiJinVip");
			Assert.Equal("白金VIP特权", World.Label(Page + "VipPanel1/Title"));
			World.Click(Page + "VipPanel1/ActiveBtn");
			Assert.Equal("CG_BuyVipCard {\"VipCardLvl\":2}", World.Sent("CG_BuyVipCard"));
			Assert.True(World.RunUntil(() => World.Find(Page + "VipPanel2/Title") != null));
			Assert.Equal("白金VIP特权", World.Label(Page + "VipPanel2/Title"));
			Assert.Equal("0/300", World.Label(Page + "Top2/ExpLabel"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CashTip);
			UIManager.CloseUI(UIInfo.VIPMainPanel);
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":2,\"VIPExp\":0,\"VIPTime\":0}}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.VipLvl == 2, 5);
		}
	}

	// a VIP trial card (typed on the server) in the bag: its tip's use opens the VIP trial (460 = EUIID.UI_VipProbation)
	// with the trial's privileges (FB_VIPPower 1); its button sends CG_VipProbation. The VIP run out (VIP 0 with a time,
	// once VIP, typed on the server) puts the VIP-expired item in the HUD's auto-use notice, whose button opens the VIP
	// renewal (355): the three cards and their prices; the cheapest sends CG_BuyVipCard
	[Fact]
	public void TheTrialCardOpensTheVipTrialAndAnExpiredVipTheRenewal()
	{
		const string Bag = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL";
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000131,\"ItemId\":103100001,\"ItemCount\":1}],\"IsNoTip\":true}");
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Click(Bag + "/RightItemsPanel/ClearUpBtn");
			World.Sent("CG_SortItemBag");
			World.RunFrames(10);
			World.Click(Bag + "/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(5);
			World.Find(Bag + "/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemId == 103100001).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.WaitUI(UIInfo.CommonItemTipsUI);
			World.Click("CommonItemTipsUI/Panel/BtnList/BtnList/Grid/TipsBtnItem[1]");
			World.WaitUI(UIInfo.VipProbationUI);
			Assert.Equal("1份", World.Label("VipProbationUI/ScrollView/Grid/Line[2]/Label2"));
			World.Click("VipProbationUI/ActiveBtn");
			Assert.Equal("CG_VipProbation {}", World.Sent("CG_VipProbation"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.VipProbationUI) == null, 5));
			UIManager.CloseUI(UIInfo.BAG);

			World.Send("GC_UserBaseData {\"OldVipLvl\":2}");
			World.Send("GC_Sync_MF {\"m_nIdx\":58,\"m_bFlag\":true}");
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":0,\"VIPExp\":0,\"VIPTime\":1893456000}}");
			Assert.True(World.RunUntil(() => World.Find("UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/Button") != null, 5));
			Assert.Equal("VIP已到期", World.Label("UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/panel/ItemName"));
			World.Click("UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/Button");
			World.WaitUI(UIInfo.VipRenew);
			Assert.Equal("白银VIP卡", World.Label("VipRenew/Panel/Items/2/Name"));
			Assert.Equal("300", World.Label("VipRenew/Panel/Items/2/Money/Cost"));
			World.Click("VipRenew/Panel/Items/2/Btn");
			Assert.Equal("CG_BuyVipCard {\"VipCardLvl\":1}", World.Sent("CG_BuyVipCard"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.VipLvl == 1, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.VipProbationUI);
			UIManager.CloseUI(UIInfo.VipRenew);
			UIManager.CloseUI(UIInfo.BAG);
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000131,\"m_nItemCount\":1}");
			World.Send("GC_UserBaseData {\"OldVipLvl\":0}");
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":2,\"VIPExp\":0,\"VIPTime\":0}}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.VipLvl == 2, 5);
		}
	}

	// the top-right menu's VIP luxury gifts (FB_TopRightMenu 54, shown while its last stage is unclaimed) open the
	// window (834), which asks its data (CG_VipHaoli_Ask 0): the first stage's rewards (FB_VipHaoLi for the role's sect
	// and sex) and, below VIP 6, the VIP6 line; at VIP 6 its take button sends CG_VipHaoli_Ask 1 and the stage shows taken
	[Fact]
	public void TheVipLuxuryGiftsShowTheStageAndItIsTaken()
	{
		const string Win = "VIPLuxuryGifts/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/VipHaoLi");
		try
		{
			World.WaitUI(UIInfo.VIPLuxuryGifts);
			Assert.Equal("CG_VipHaoli_Ask {\"Action\":0}", World.Sent("CG_VipHaoli_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Win + "Titles/Title1") != null, 5));
			Assert.Equal(105000003, World.Find(Win + "Left/Rewards/Grid/Item0").GetComponent<UIItemCtrl>().Item.ItemId);
			Assert.Equal("VIP6可领取", World.Label(Win + "Right/Bg1/TakeBtn/Label"));
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":6,\"VIPExp\":0,\"VIPTime\":0}}");
			World.Send("GC_VipHaoli_Ret {\"Action\":0}");
			Assert.Equal("领取", World.Label(Win + "Right/Bg1/TakeBtn/Label"));
			World.Click(Win + "Right/Bg1/TakeBtn");
			Assert.Equal("CG_VipHaoli_Ask {\"Action\":1,\"Param\":1}", World.Sent("CG_VipHaoli_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Win + "Right/Bg1/TakeBtn") == null, 5));
			Assert.Equal("已领取", World.Label(Win + "Right/Bg1/OtherInfo"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.VIPLuxuryGifts);
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":2,\"VIPExp\":0,\"VIPTime\":0}}");
		}
	}
}
