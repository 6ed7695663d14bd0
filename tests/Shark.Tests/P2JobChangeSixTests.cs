using System.Linq;
using UnityEngine;
using Xunit;

// The sixth job change: a role of level 600 past five changes (set as data) with the sixth-change token (pushed) opens
// the job-change window on its sixth page: eight of the ten items unlocked (base data). An item short of its cost
// (item 9, too little coin) opens the recharge tip; item 10's unlock sends CG_ChangeJobSixRequest_Ask type 1 and the
// answer lights it; with all ten (the ninth pushed) the change button sends type 2 and the answer closes the window.
[Collection("network")]
public class P2JobChangeSixTests
{
	const string Six = "ChangeJobUI/AllPanel/ChangeJob_6/Normal/";

	static void OpenItem(int id)
	{
		World.Click(Six + "ItemList/" + id);
		World.Click(World.WaitUI(UIInfo.ChangeJob6Tip), "UnLockBtn");
	}

	[Fact]
	public void TheSixthChangeUnlocksItsItems()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level, job = pool.ChangeJobId;
		try
		{
			pool.AttrData.Level = 600;
			pool.ChangeJobId = pool.AttrData.MenPai + 5;
			pool.ProcessingChangeJobLevel = 6;
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000020,\"ItemId\":101000015,\"ItemCount\":1,\"DeletTime\":-1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemCountByDataId(101000015) == 1));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(2);
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemId == 101000015).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangeJobUI);
			Assert.Equal("逍遥·六转", World.Label(Six + "LeftInfo/JobTip/NowJob"));
			Assert.Contains("8/10", World.Label(Six + "LeftInfo/ChangeJobInfo/Info/1/Label2"));
			Assert.True(World.Find(Six + "ItemList/8/Active").activeSelf);

			OpenItem(9);
			World.Click("MessageBox/OKBtn");
			Assert.NotNull(World.WaitUI(UIInfo.TipRecharge));
			UIManager.CloseUI(UIInfo.TipRecharge);

			OpenItem(10);
			Assert.Contains("\"Index\":10", World.Sent("CG_ChangeJobSixRequest_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Six + "LeftInfo/ChangeJobInfo/Info/1/Label2").Contains("9/10")));
			Assert.True(World.Find(Six + "ItemList/10/Active").activeSelf);

			World.Send("GC_ChangeJobSixUnlockItem_Ret {\"Type\":1,\"ChangeJobSixItem\":{\"ItemId\":9,\"IsUnlock\":true}}");
			Assert.True(World.RunUntil(() => World.Label(Six + "LeftInfo/ChangeJobInfo/Info/1/Label2").Contains("10/10")));
			World.Click(Six + "LeftInfo/ChangeJobInfo/Btn");
			Assert.Contains("\"Type\":2", World.Sent("CG_ChangeJobSixRequest_Ask"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChangeJobUI) == null));
		}
		finally
		{
			pool.AttrData.Level = level;
			pool.ChangeJobId = job;
			pool.ProcessingChangeJobLevel = 4;
			pool.ProcessingChangeJobStage = 0;
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":3000020,\"m_nItemCount\":1}");
			UIManager.CloseUI(UIInfo.TipRecharge);
			UIManager.CloseUI(UIInfo.ChangeJobUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
