using Shark;
using Xunit;

// World boss: the server's boss data (GC_InitWorldBossData) with a boss the role follows, due to respawn within five
// minutes, brings up the HUD's boss notice (WorldBossAttentionUILogic) with its name and level; its go button walks
// the role to the boss (the boss is in the role's scene).
[Collection("network")]
public class P7WorldBossTests
{
	const string Notice = "UI_MainUI/BottomRight/Notice/BossAttentionUI";

	[Fact]
	public void TheBossNoticeShowsTheFollowedBossAndItsGoButtonWalksToIt()
	{
		World.Enter();
		long respawn = ServerTimeHelper.CurServerTime + 120000;
		World.Send("GC_InitWorldBossData {\"List\":[{\"BossId\":9001,\"RespawnTime\":" + respawn + ",\"Data\":0,\"AttentionInfo\":{\"BossId\":9001,\"AttentionUser\":[{\"Guid\":100001,\"UserName\":\"Lanxi\"}]}}],\"RefreshTime\":0,\"LifeTime\":0}");
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Notice) != null));
			Assert.Equal("赤炎魔君Lv.45", World.Label(Notice + "/Name"));
			World.Click(Notice + "/GotoBtn");
			Assert.True(World.RunUntil(() => World.Find(Notice) == null));
			Assert.True(GameManager.gameManager.AutoSearch.IsAutoSearching);
		}
		finally
		{
			GameManager.gameManager.AutoSearch.ClearData();
			World.Send("GC_InitWorldBossData {\"List\":[],\"RefreshTime\":0,\"LifeTime\":0}");
			World.RunFrames(2);
		}
	}
}
