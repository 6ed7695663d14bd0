using Shark;
using Xunit;

// 离线奖励 (234): the top-right menu's Online row opens it on its notes; the server's GC_OfflineReward (kept in
// PlayerDataPool.OffLineReward) opens it with the offline gains. A display: no request, no check. Then the server's
// level reward (505) and its claim.
[Collection("network")]
public class P6OfflineRewardTests
{
	[Fact]
	public void TheMenuAndTheServersRewardOpenTheOfflineReward()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Online");
		World.WaitUI(UIInfo.OfflineRewardUI);
		try
		{
			Assert.True(World.Find("OfflineRewardUI/Info").activeSelf);
			World.Click("OfflineRewardUI/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.OfflineRewardUI) == null));
			World.Send("GC_OfflineReward {\"Exp\":0,\"OldLvl\":35,\"OCMinute\":0,\"PurpleEquipCount\":0,\"OrangeEquipCount\":0,\"DevourCount\":0,"
				+ "\"RewardInfo\":{\"offMin\":120,\"OldLvl\":35,\"NewLvl\":36,\"Exp\":50000,\"SellEquipCount\":4,\"DevcourCount\":2}}");
			World.WaitUI(UIInfo.OfflineRewardUI);
			Assert.True(World.RunUntil(() => World.Label("OfflineRewardUI/Minute") == "120"));
			Assert.Null(World.Find("OfflineRewardUI/Info"));
			Assert.Equal("36", World.Label("OfflineRewardUI/NewLevel"));
			Assert.Equal("50000", World.Label("OfflineRewardUI/Exp"));
			Assert.Equal("4", World.Label("OfflineRewardUI/SellEquip"));
		}
		finally
		{
			World.Click("OfflineRewardUI/CloseBtn");
		}
		Assert.True(World.RunUntil(() => World.UI(UIInfo.OfflineRewardUI) == null));

		// 等级补偿 (505): the server's GC_OpenLevelReward, with no offline reward up, opens it on FB_LevelCompensate's row
		// (mission data 77); the claim sends CG_LevelRewardAsk and shows it taken
		World.Send("GC_OpenLevelReward {\"ShowPanel\":true}");
		World.WaitUI(UIInfo.LevelRewardUI);
		try
		{
			Assert.Equal("等级补偿", World.Label("LevelRewardUI/Title"));
			Assert.Equal(101000003, World.Find("LevelRewardUI/Grid/1").GetComponent<UIItemCtrl>().Item.ItemId);
			World.Click("LevelRewardUI/LingQuBtn");
			World.Sent("CG_LevelRewardAsk");
			Assert.True(World.Find("LevelRewardUI/GetFlag").activeSelf);
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_DayFiftyWSLottery)));
		}
		finally
		{
			World.Click("LevelRewardUI/CloseBtn");
			World.Send("GC_Sync_MF {\"m_nIdx\":14,\"m_bFlag\":false}");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100106,\"m_nItemCount\":20}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100107,\"m_nItemCount\":5}"); World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100108,\"m_nItemCount\":10}");
		}
	}
}
