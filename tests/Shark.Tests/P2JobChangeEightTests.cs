using System.Linq;
using UnityEngine;
using Xunit;

// The eighth job change: a role on its eighth change (set as data; the seventh-change token opens the window on the
// change in progress) sees the eighth page: three of the four parts at five stars (base data), 3/4. The first part's
// tip (646) sends CG_ChangeJob8ComprehendUp_Ask type 1 and the answer shows 4/4; the enter button then sends type 3.
[Collection("network")]
public class P2JobChangeEightTests
{
	const string Eight = "ChangeJobUI/AllPanel/ChangeJob_8/Normal/";

	[Fact]
	public void TheEighthChangeComprehendsItsParts()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level, job = pool.ChangeJobId;
		try
		{
			pool.AttrData.Level = 690;
			pool.ChangeJobId = pool.AttrData.MenPai + 6;
			pool.ProcessingChangeJobLevel = 8;
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000022,\"ItemId\":101000016,\"ItemCount\":1,\"DeletTime\":-1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemCountByDataId(101000016) == 1));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(2);
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemId == 101000016).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangeJobUI);
			Assert.Equal("逍遥·八转", World.Label(Eight + "RightInfo/JobTip/NowJob"));
			Assert.Contains("3/4", World.Label(Eight + "RightInfo/JobTarget/AttrList/Tips1/CurrentValue"));
			Assert.True(World.Find(Eight + "LeftInfo/ItemList/1/4").activeSelf);

			World.Click(Eight + "LeftInfo/ItemList/1");
			GameObject tip = World.WaitUI(UIInfo.ChangeJob8Tips);
			Assert.Equal("风之悟", World.Label(tip, "Scene/Name"));
			World.Click(tip, "Scene/NeedInfo/LingWuBtn");
			Assert.Contains("\"Id\":10004", World.Sent("CG_ChangeJob8ComprehendUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Eight + "RightInfo/JobTarget/AttrList/Tips1/CurrentValue").Contains("4/4")));
			UIManager.CloseUI(UIInfo.ChangeJob8Tips);

			World.Click(Eight + "RightInfo/EnterBtn");
			Assert.Contains("\"Type\":3", World.Sent("CG_ChangeJob8ComprehendUp_Ask"));
		}
		finally
		{
			pool.AttrData.Level = level;
			pool.ChangeJobId = job;
			pool.ProcessingChangeJobLevel = 4;
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000022,\"m_nItemCount\":1}");
			UIManager.CloseUI(UIInfo.ChangeJob8Tips);
			UIManager.CloseUI(UIInfo.ChangeJobUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
