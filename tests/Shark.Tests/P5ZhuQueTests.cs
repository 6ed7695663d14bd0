using Shark;
using UnityEngine;
using Xunit;

// ZhuQue (朱雀, 147): the top-right menu's ZhuQue opens the window; it asks for the ZhuQue rank list (17) and shows the
// server's teams and the role's own team below, with the countdown to the race's end; a team row asks for its members
// (CG_ZhuQueTeamInfo) and the reply lists them.
[Collection("network")]
public class P5ZhuQueTests
{
	[Fact]
	public void TheZhuQueRowShowsTheRankedTeamsAndARowItsMembers()
	{
		World.Enter();
		World.Drain();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/ZhuQue");
		World.WaitUI(UIInfo.RosefinchUILogic);
		try
		{
			Assert.Equal("CG_RankListAsk {\"Id\":17,\"Group\":0}", World.Sent("CG_RankListAsk"));
			Assert.True(World.RunUntil(() => World.Label("RosefinchUILogic/My/Rank") == "2"));
			Assert.Equal("Qingfeng的队伍", World.Label("RosefinchUILogic/Rank/ScrollView/Grid/Item0/Name"));
			Assert.Equal("Lanxi的队伍", World.Label("RosefinchUILogic/Rank/ScrollView/Grid/Item1/Name"));
			Assert.Equal("28", World.Label("RosefinchUILogic/My/Other"));
			Assert.True(World.RunUntil(() => World.Label("RosefinchUILogic/TimeLimit").EndsWith("秒")));

			World.Click("RosefinchUILogic/Rank/ScrollView/Grid/Item0");
			Assert.Equal("CG_ZhuQueTeamInfo {\"TeamId\":31}", World.Sent("CG_ZhuQueTeamInfo"));
			Transform members = World.Find("RosefinchUILogic/Team/ScrollView/Grid").transform;
			Assert.True(World.RunUntil(() => members.childCount == 2));
			Assert.Equal("Yunhe", World.Label(members.GetChild(1).gameObject, "Name"));
		}
		finally
		{
			World.Click("RosefinchUILogic/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.RosefinchUILogic) == null));
		}
	}
}
