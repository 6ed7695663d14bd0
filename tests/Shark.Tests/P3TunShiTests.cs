using UnityEngine;
using Xunit;

// Equipment TunShi (TipEquipTunShi, 3322): once the TunShi function (68) is open for the role (the server's function
// data), the armour painting's mission 吞噬装备 goes to it (its get path, FB_GetPathBase 2, names the window): the bag's
// equipment that may be swallowed, the purple-and-below, zero-star ones chosen, and the star-soul exp they give; with
// nothing chosen the button shows its tip, else it sends CG_EquipTunShi_Ask and the answer sets the star soul's exp.
[Collection("network")]
public class P3TunShiTests
{
	const string W = "TipEquipTunShi/";
	const string Notice = "UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/";
	const string Armour = "GC_ShenWangZhanJingData {\"ShenWangZhanJingData\":{\"CurrSeasonId\":1,\"CurrIntegral\":300,\"BagList\":[{\"SeasonId\":1,\"EquipList\":[{\"TabId\":1003,\"Guid\":5102,\"Component\":3},{\"TabId\":1002,\"Guid\":5103,\"Component\":2}]}],\"EquipedList\":[{\"SeasonId\":1,\"EquipList\":[{\"TabId\":1001,\"Guid\":5100,\"Component\":1},{\"TabId\":1003,\"Guid\":5101,\"Component\":3}]}],\"ZhanJiaPaintingData\":{}}}";
	// the login's function bits (68 closed) and the same with 68 open
	const string Functions = "//7////////v//////////////b///////////////////////////////////////////////////////9///////////////////////////////////////////////////////////////////////////////////////8=";
	const string TunShiOpen = "//7///////////////////////b///////////////////////////////////////////////////////9///////////////////////////////////////////////////////////////////////////////////////8=";

	[Fact]
	public void ThePaintingsTunShiMissionOpensTheTunShiWindowWhichSwallowsTheOldSword()
	{
		World.Enter();
		StarSoulData soul = GameManager.gameManager.PlayerDataPool.StarSoulData;
		int level = soul.Level;
		long exp = soul.Exp;
		try
		{
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + TunShiOpen + "\"}");
			World.Send("GC_Add_ITEM {\"m_lstEquip\":[{\"ItemGuid\":3000140,\"ItemId\":201000011,\"ActiveTime\":-1}],\"IsNoTip\":true}");
			World.Send(Armour.Replace("\"SeasonId\":1", "\"SeasonId\":2").Replace("\"CurrSeasonId\":1,", "\"CurrSeasonId\":2,")
				.Replace("\"ZhanJiaPaintingData\":{}", "\"ZhanJiaPaintingData\":{\"PaintingLevel\":3,\"PaintingExp\":40,\"PaintingPayId\":0,"
					+ "\"PaintingRewDataList\":[{\"TabId\":1,\"num\":3,\"RewStatus\":0},{\"TabId\":2,\"num\":2,\"RewStatus\":0}]}"));
			// the armour notice's look button opens the armour window; its get path opens the trial, whose painting tab lists the missions
			World.Send("GC_AddShenWanItem {\"ShenWangEquipList\":[{\"TabId\":1004,\"Guid\":5104,\"Component\":3}]}");
			Assert.True(World.RunUntil(() => World.Find(Notice + "Button") != null));
			World.Click(Notice + "Button");
			World.WaitUI(UIInfo.ShenWangZhanJiaUILogic);
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			World.Click("ShenWangZhanJiaUILogic/MainPanel/GetPathBtn");
			World.WaitUI(UIInfo.ZhanJiaCSUILogic);
			World.Find("ZhanJiaCSUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find("ZhanJiaCSUILogic/ZhanJiaCSPaint/MissionTab") != null));
			World.Click("ZhanJiaCSUILogic/ZhanJiaCSPaint/MissionTab");
			World.Click("ZhanJiaCSUILogic/ZhanJiaCSPaint/Mission/Scroll/Grid/202/BeStrongBtn");
			World.WaitUI(UIInfo.TipEquipTunShi);
			Assert.Equal("装备吞噬", World.Label(W + "UICommonTitle/Title"));
			Assert.Equal("紫色及以下", World.Label(W + "Filter/Quality/Btn/Label"));
			Assert.Equal("任意阶", World.Label(W + "Filter/Jie/Btn/Label"));
			Assert.Equal("30", World.Label(W + "Exp/Num"));
			// no quality chosen: nothing is taken, the button shows its tip and sends nothing
			World.Click(W + "Filter/Quality/Btn");
			World.Click(W + "Filter/Quality/Panel/Cancel");
			Assert.Equal("0", World.Label(W + "Exp/Num"));
			World.Drain();
			World.Click(W + "TunShiBtn");
			Assert.True(World.TipShown(1662402));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_EquipTunShi_Ask"));
			World.Click(W + "Filter/Quality/Btn");
			World.Click(W + "Filter/Quality/Panel/Purple");
			World.Click(W + "TunShiBtn");
			Assert.Equal("CG_EquipTunShi_Ask {\"ItemGuid\":[3000140]}", World.Sent("CG_EquipTunShi_Ask"));
			Assert.True(World.RunUntil(() => soul.Exp == 30 && World.UI(UIInfo.TipEquipTunShi) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipEquipTunShi);
			UIManager.CloseUI(UIInfo.ZhanJiaCSUILogic);
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			UIManager.CloseUI(UIInfo.ShenWangZhanJiaUILogic);
			Assert.True(World.RunUntil(() =>
			{
				if (World.Find(Notice + "CloseBtn") != null)
				{
					World.Click(Notice + "CloseBtn");
				}
				return World.Find(Notice + "CloseBtn") == null;
			}));
			World.Send(Armour);
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + Functions + "\"}");
			World.Send("GC_EquipTunShi_Ret {\"StarSoulLevel\":" + level + ",\"StarSoulCurExp\":" + exp + "}");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000140,\"m_nItemCount\":1}");
		}
	}
}
