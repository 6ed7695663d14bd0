using System.Linq;
using UnityEngine;
using Xunit;

// The seventh job change: a role of level 690 past six changes (set as data) with the seventh-change token (pushed)
// opens the job-change window on its seventh page: three of the five WuXing lit (mission data 328). A WuXing's tip (700)
// lights it (CG_ChangeJob7_Ask type 1) or, short of its items, shows its tip. The button sends
// CG_ChangeJob7_Ask type 2 (light the rest) and the answer shows 5/5; then type 3; with the YuanShen below the level the
// change wants (set as data) the button shows tip 98244.
[Collection("network")]
public class P2JobChangeSevenTests
{
	const string Seven = "ChangeJobUI/AllPanel/ChangeJob_7/Normal/";

	[Fact]
	public void TheSeventhChangeLightsItsWuXing()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level, job = pool.ChangeJobId, yuanShen = pool.YuanShenData.YuanShenLevel;
		try
		{
			pool.AttrData.Level = 690;
			pool.ChangeJobId = pool.AttrData.MenPai + 6;
			pool.ProcessingChangeJobLevel = 7;
			pool.YuanShenData.SetYuanShenLevel(1);
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000021,\"ItemId\":101000016,\"ItemCount\":1,\"DeletTime\":-1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemCountByDataId(101000016) == 1));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(2);
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemId == 101000016).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangeJobUI);
			Assert.Equal("逍遥·七转", World.Label(Seven + "RightInfo/JobTip/NowJob"));
			Assert.Contains("3/5", World.Label(Seven + "RightInfo/Value1/Label2"));
			Assert.DoesNotContain(World.Find(Seven.TrimEnd('/')).GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));
			Assert.True(World.Find(Seven + "ItemList/4/CanActive").activeSelf);
			World.Click(Seven + "ItemList/4");
			World.WaitUI(UIInfo.YuanShenTips);
			Assert.Equal("火之元力", World.Label("YuanShenTips/MyPanel/Name"));
			Assert.Contains("20/1", World.Label("YuanShenTips/MyPanel/NeedInfo/NeedItem"));
			World.Click("YuanShenTips/MyPanel/Btn");
			Assert.Contains("\"Id\":4", World.Sent("CG_ChangeJob7_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Seven + "ItemList/4/Active") != null));
			// the fifth wants 99 strengthening stones
			World.Click(Seven + "ItemList/5");
			World.WaitUI(UIInfo.YuanShenTips);
			World.Click("YuanShenTips/MyPanel/Btn");
			Assert.True(World.TipShown(2713, "强化石"));
			World.Click("YuanShenTips/CloseBtn");

			World.Click(Seven + "RightInfo/ChangeJobInfo/Btn");
			Assert.Contains("\"Type\":2", World.Sent("CG_ChangeJob7_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Seven + "RightInfo/Value1/Label2").Contains("5/5")));
			Assert.Equal("凝聚元神", World.Label(Seven + "RightInfo/ChangeJobInfo/Btn/Label"));
			Assert.True(World.Find(Seven + "ItemList/5/Active").activeSelf);

			World.Click(Seven + "RightInfo/ChangeJobInfo/Btn");
			Assert.Contains("\"Type\":3", World.Sent("CG_ChangeJob7_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(Shark.EMissionFlagId.MFlag_ChangeJob_7_Three)));
			World.Click(Seven + "RightInfo/ChangeJobInfo/Btn");
			Assert.True(World.TipShown(98244, 10));
		}
		finally
		{
			pool.AttrData.Level = level;
			pool.ChangeJobId = job;
			pool.ProcessingChangeJobLevel = 4;
			pool.YuanShenData.SetYuanShenLevel(yuanShen);
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000021,\"m_nItemCount\":1}");
			UIManager.CloseUI(UIInfo.ChangeJobUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
