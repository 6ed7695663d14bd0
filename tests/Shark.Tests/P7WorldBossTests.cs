using Shark;
using Xunit;

// World boss: the server's boss data (GC_InitWorldBossData) with a boss the role follows, due to respawn within five
// minutes, brings up the HUD's boss notice (WorldBossAttentionUILogic) with its name and level; its close button
// dismisses it. (Its go button, for a boss in another scene, stops at tip 10204: the made-up SceneType.Battle is 0,
// the field scenes' type.)
[Collection("network")]
public class P7WorldBossTests
{
	const string Notice = "UI_MainUI/BottomRight/Notice/BossAttentionUI";

	[Fact]
	public void TheBossNoticeShowsTheFollowedBossAndItsCloseButtonDismissesIt()
	{
		World.Enter();
		long respawn = ServerTimeHelper.CurServerTime + 120000;
		World.Send("GC_InitWorldBossData {\"List\":[{\"BossId\":9001,\"RespawnTime\":" + respawn + ",\"Data\":0,\"AttentionInfo\":{\"BossId\":9001,\"AttentionUser\":[{\"Guid\":100001,\"UserName\":\"Lanxi\"}]}}],\"RefreshTime\":0,\"LifeTime\":0}");
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Notice) != null));
			Assert.Equal("赤炎魔君Lv.45", World.Label(Notice + "/Name"));
			World.Click(Notice + "/CloseBtn");
			Assert.True(World.RunUntil(() => World.Find(Notice) == null));
			Assert.Empty(GameManager.gameManager.PlayerDataPool.WorldBossData.ShowAttentionList);
		}
		finally
		{
			World.Send("GC_InitWorldBossData {\"List\":[],\"RefreshTime\":0,\"LifeTime\":0}");
			World.RunFrames(2);
		}
	}
}
