using System.Linq;
using UnityEngine;
using Xunit;

// Star souls, the speciality tab (ZhuanJingLogic): the role's sect page lists FB_XingHunZhuanJingBase's specialities by
// position, 攻势 chosen (level "0/3", cost "15/10"); 守势, whose 攻势 is not yet at level 1, shows its condition and its
// level-up the tip; 攻势's level-up sends CG_ZhuanJingOpt_Ask (type 0) and the reply shows it at level 1. Then the bag's
// reset stone (103053010, its tip's 使用) opens the tab again and its reset asks by TipResetZhuanJing (440, as
// UIInfo.ZhuanJingResetTipsUI), whose OK sends CG_ZhuanJingOpt_Ask (type 1); the reply sets 攻势 back to level 0.
[Collection("network")]
public class P4StarSoulZhuanJingTests
{
	const string Tab = "StarSoulMainUI/Panels/ZhuanJing/";
	const string List = Tab + "Roots/Root2/ZhuanJing_1/List/";
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";

	[Fact]
	public void TheSpecialityTabLevelsUpTheFirstSpeciality()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		try
		{
			World.Click("StarSoulMainUI/RightTab/ZhuanJingBtn");
			Assert.Equal("攻势", World.Label(Tab + "Right/Name"));
			Assert.Equal("0/3", World.Label(List + "1/Limit"));
			Assert.Contains("15/10", World.Label(Tab + "Bottom/Cost/Label"));

			World.Click(List + "2/Bg");
			Assert.Equal("守势", World.Label(Tab + "Right/Name"));
			Assert.Equal("[ff0000]攻势0/1\n", World.Label(Tab + "Right/Limit/Label"));
			World.Drain();
			World.Click(Tab + "Bottom/LevelUpBtn");
			Assert.True(World.TipShown(1662494));
			Assert.DoesNotContain(World.SentDuring(0.2), l => l.StartsWith("CG_ZhuanJingOpt_Ask "));

			World.Click(List + "1/Bg");
			World.Click(Tab + "Bottom/LevelUpBtn");
			Assert.Equal("CG_ZhuanJingOpt_Ask {\"Type\":0,\"ZhuanJingId\":101}", World.Sent("CG_ZhuanJingOpt_Ask"));
			Assert.True(World.RunUntil(() => World.Label(List + "1/Limit") == "1/3"));
			Assert.Equal("1/3", World.Label(Tab + "Right/Level"));

			World.Click("StarSoulMainUI/CloseBtn");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000093,\"ItemId\":103053010,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(4000093) != null));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == 103053010)
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			World.Click(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.TipResetZhuanJing);
			Assert.Equal("专精洗点", World.Label("TipResetZhuanJing/Title"));
			Assert.Equal("[FBFFFF]1/1[-]", World.Label("TipResetZhuanJing/Item/Count"));
			World.Click("TipResetZhuanJing/OKBtn");
			Assert.Equal("CG_ZhuanJingOpt_Ask {\"Type\":1}", World.Sent("CG_ZhuanJingOpt_Ask"));
			Assert.Null(World.UI(UIInfo.TipResetZhuanJing));
			Assert.True(World.RunUntil(() => World.Label(List + "1/Limit") == "0/3"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipResetZhuanJing);
			UIManager.CloseUI(UIInfo.BAG);
			UIManager.CloseUI(UIInfo.StarSoulMainUI);
			World.Send("GC_ZhuanJingOpt_Ret {\"Type\":1}");
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(4000093) != null) World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000093,\"m_nItemCount\":1}");
		}
	}
}

// The speciality tab's 分解 (509, UIInfo.ZhuanJingFenJie): the bag's speciality items, all picked, and the points they give; a
// cell's click unpicks it (0 points: the button greys), CG_ZhuanJingFenJie takes them and the tab shows the new points.
[Collection("network")]
public class P4StarSoulZhuanJingDecomposeTests
{
	const string Tab = "StarSoulMainUI/Panels/ZhuanJing/";

	[Fact]
	public void TheSpecialityStonesGiveTheirPoints()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000092,\"ItemId\":103054001,\"ItemCount\":2}],\"IsNoTip\":true}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		try
		{
			World.Click("StarSoulMainUI/RightTab/ZhuanJingBtn");
			World.Click(Tab + "Bottom/FenJieBtn");
			World.WaitUI(UIInfo.ZhuanJingFenJieBag);
			Assert.Equal("20", World.Label("ZhuanJingFenJieBag/Bottom/Point"));
			GameObject cell = World.Find("ZhuanJingFenJieBag/ScrollView/Grid").GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == 103054001).gameObject;
			World.Click(cell, "");
			Assert.Equal("0", World.Label("ZhuanJingFenJieBag/Bottom/Point"));
			Assert.False(World.Find("ZhuanJingFenJieBag/Bottom/FenJieBtn").GetComponent<UIButton>().isEnabled);
			World.Click(cell, "");
			World.Click("ZhuanJingFenJieBag/Bottom/FenJieBtn");
			Assert.Equal("CG_ZhuanJingFenJie {\"ItemGuids\":[4000092]}", World.Sent("CG_ZhuanJingFenJie"));
			Assert.Null(World.UI(UIInfo.ZhuanJingFenJieBag));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Bottom/Cost/Label").Contains("35/10")));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ZhuanJingFenJieBag);
			World.Click("StarSoulMainUI/CloseBtn");
			string line = System.IO.File.ReadAllLines(System.Array.Find(World.ReplyFiles(), f => f.EndsWith("P4.replies"))).First(l => l.StartsWith("CG_ENTER_SCENE_OK -> GC_SyncXingHunData "));
			World.Send(line.Substring("CG_ENTER_SCENE_OK -> ".Length));
		}
	}
}
