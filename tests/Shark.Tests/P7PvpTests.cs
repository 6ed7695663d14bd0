using Shark;
using Xunit;

// PvP (通山寺比武), as the player reaches it: standing by the contest's NPC (FB_ActivityBase 8), the top-right menu's
// TongShanSi item opens PvPContestPanel (135) with the activity's time, tries left, level and introduction; its match
// button sends CG_PvpMatch and the server's matching state turns the button to cancel.
[Collection("network")]
public class P7PvpTests
{
	const string PvpItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/TongShanSi";

	[Fact]
	public void TheMenuOpensTheContestAndItsMatchButtonAsksTheServerForAMatch()
	{
		World.Enter();
		World.Click(PvpItem);
		Assert.NotNull(World.WaitUI(UIInfo.PvPContestPanel));
		Assert.Equal("每日20:00-20:30开放", World.Label("PvPContestPanel/Left/Time"));
		Assert.Equal("[FBFFFF]3/3[-]", World.Label("PvPContestPanel/Left/Count"));
		Assert.Equal("30", World.Label("PvPContestPanel/Left/Level"));
		Assert.Equal("匹配", World.Label("PvPContestPanel/Left/MatchBtn/Label"));
		try
		{
			World.Click("PvPContestPanel/Left/MatchBtn");
			Assert.Equal("CG_PvpMatch {}", World.Sent("CG_PvpMatch"));
			Assert.True(World.RunUntil(() => World.Label("PvPContestPanel/Left/MatchBtn/Label") == "取消匹配"));
			Assert.NotNull(World.Find("PvPContestPanel/Battle/Matching"));
		}
		finally
		{
			// the matching ends (not enough people), as the server would say
			World.Send("GC_Sync_PvpMatchState {\"Result\":" + (int)OperateResult.OPERATE_RESULT_NOT_ENOUGH_PEOPLE + "}");
			World.Click("PvPContestPanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PvPContestPanel) == null));
		}
	}

	[Fact]
	public void WithTodaysTriesUsedTheMatchShowsItsTipAndAsksNothing()
	{
		World.Enter();
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.ERefreshType_Day);
		World.Send("GC_Sync_MD {\"m_nIdx\":202,\"m_nData\":" + (today * 1000 + 3) + "}");
		try
		{
			World.Click(PvpItem);
			Assert.NotNull(World.WaitUI(UIInfo.PvPContestPanel));
			Assert.Equal("[FF5D6B]0[-][FBFFFF]/3[-]", World.Label("PvPContestPanel/Left/Count"));
			World.Drain();
			World.Click("PvPContestPanel/Left/MatchBtn");
			Assert.True(World.TipShown(42004));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_PvpMatch"));
			World.Click("PvPContestPanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PvPContestPanel) == null));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":202,\"m_nData\":0}");
		}
	}
}
