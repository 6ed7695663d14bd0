using Shark;
using Xunit;

// 离线奖励 (234): the top-right menu's Online row opens it on its notes; the server's GC_OfflineReward (kept in
// PlayerDataPool.OffLineReward) opens it with the offline gains. A display: no request, no check.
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
	}
}
