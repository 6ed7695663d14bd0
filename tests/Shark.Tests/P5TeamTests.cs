using Xunit;

// Team: the mission tracker's team tab on the HUD; its create button sends CG_BuildTeam_Ask and the server's team
// (GC_JoinTeam) shows its members in the tab; the server's refusals (GC_TeamResult) show their tips.
[Collection("network")]
public class P5TeamTests
{
	const string Tab = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel";
	const string Team = Tab + "/MainPanel/TeamRoot";

	[Fact]
	public void TheTeamTabsCreateButtonBuildsATeamAndShowsItsMembers()
	{
		World.Enter();
		try
		{
			World.Click(Tab + "/Btns/TeamBtn");
			World.Click(Team + "/CreateTeamPanel/CreateBtn");
			Assert.Equal("CG_BuildTeam_Ask {}", World.Sent("CG_BuildTeam_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Team + "/HaveTeamPanel/Members/Member1/Name") != null, 5));
			Assert.Equal("Lanxi", World.Label(Team + "/HaveTeamPanel/Members/Member0/Name"));
			Assert.Equal("Yunhe", World.Label(Team + "/HaveTeamPanel/Members/Member1/Name"));
			Assert.Equal("40" + StrDictionary.GetClientDictionaryString(1662039), World.Label(Team + "/HaveTeamPanel/Members/Member1/Level/DianFengLevel(Clone)/Level"));
			Assert.Null(World.Find(Team + "/HaveTeamPanel/Members/Member2"));
			Assert.Null(World.Find(Team + "/CreateTeamPanel"));
		}
		finally
		{
			World.Send("GC_DismissTeam {}");
			World.Click(Tab + "/Btns/MissionBtn");
		}
	}

	[Fact]
	public void TheServersRefusalShowsItsTip()
	{
		World.Enter();
		World.Send("GC_TeamResult {\"Result\":40}");
		Assert.True(P5Tips.Shown(1001));
	}
}
