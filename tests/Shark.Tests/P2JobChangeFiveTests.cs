using System.Linq;
using UnityEngine;
using Xunit;

// The fifth job change: a role of level 480 past four changes, its nine MingGe lit (mission data 326) and the
// fifth-change token given (GC_Add_ITEM) by the server, opens the job-change window on its fifth page from the token's
// tip; its button sends CG_OpenMingGe_Ask and the answer shows tip 98209. With three lit first, a MingGe's tip (436)
// lights the fourth (CG_OpenMingGe_Ask type 1); one further on shows the MingGe to light first.
[Collection("network")]
public class P2JobChangeFiveTests
{
	const string Five = "ChangeJobUI/AllPanel/ChangeJob_5/Normal/LeftInfo/";

	[Fact]
	public void TheTokenOpensTheFifthChange()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level, job = pool.ChangeJobId, step = pool.ProcessingChangeJobLevel;
		try
		{
			pool.AttrData.Level = 480;
			pool.ChangeJobId = pool.AttrData.MenPai + 4;
			pool.ProcessingChangeJobLevel = 5;
			World.Send("GC_Sync_MD {\"m_nIdx\":326,\"m_nData\":7}");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000019,\"ItemId\":101000014,\"ItemCount\":1,\"DeletTime\":-1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemCountByDataId(101000014) == 1));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			// the consumables page: the bag page's first 35 cells may not reach the token
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(2);
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemId == 101000014).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangeJobUI);
			Assert.Equal("逍遥·四转", World.Label(Five + "JobTip/OldJob"));
			Assert.Equal("逍遥·五转", World.Label(Five + "JobTip/NowJob"));
			World.Click("ChangeJobUI/AllPanel/ChangeJob_5/Normal/ItemList/0/4");
			World.WaitUI(UIInfo.MingGeTips);
			Assert.Equal("命格4", World.Label("MingGeTips/Scene/Name"));
			World.Click("MingGeTips/Scene/Btn");
			Assert.Contains("\"Type\":1", World.Sent("CG_OpenMingGe_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Five + "ChangeJobInfo/Info/1/Label2").Contains("4/9")));
			World.Click("ChangeJobUI/AllPanel/ChangeJob_5/Normal/ItemList/0/6");
			World.WaitUI(UIInfo.MingGeTips);
			World.Click("MingGeTips/Scene/Btn");
			Assert.True(World.TipShown(98207, "命格5"));
			World.Click("MingGeTips/CloseBtn");
			// the rest lit (as the server answers their lighting): the change's button shows
			World.Send("GC_Sync_MD {\"m_nIdx\":326,\"m_nData\":511}");
			World.Send("GC_OpenMingGe_Ret {\"Type\":1}");
			Assert.True(World.RunUntil(() => World.Find(Five + "ChangeJobInfo/Btn") != null));
			World.Click(Five + "ChangeJobInfo/Btn");
			Assert.Contains("\"Type\":2", World.Sent("CG_OpenMingGe_Ask"));
			Assert.True(World.TipShown(98209));
		}
		finally
		{
			pool.AttrData.Level = level;
			pool.ChangeJobId = job;
			pool.ProcessingChangeJobLevel = step;
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000019,\"m_nItemCount\":1}");
			UIManager.CloseUI(UIInfo.ChangeJobUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
