using Shark;
using Xunit;

// 狂欢嘉年华: while GC_ServerConfig's FesCarnival times run, the festival window (340) shows its carnival tab: the points
// (mission data 37), the point rewards (FB_SYHFestivalCarnivalMission: the 100-point one claimable), the missions
// (FB_SYHFestivalCarnivalReward); claiming sends CG_TimeLimitActivity_Ask 16 and the server's bits mark it claimed;
// a mission whose function is not open tips its LockedTipsID.
[Collection("network")]
public class P6FestivalCarnivalTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/Fescarnical";

	[Fact]
	public void TheCarnivalTabClaimsAPointReward()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/Carnical");
			Assert.True(World.RunUntil(() => World.Find(Page + "/RewardGrid") != null));
			Assert.Equal("150/300", World.Label(Page + "/JiFen"));
			var rewards = World.Find(Page + "/RewardGrid").transform;
			Assert.Equal(2, rewards.childCount);
			Assert.Equal("100积分", World.Label(rewards.GetChild(0).gameObject, "JiFen"));
			Assert.False(rewards.GetChild(1).Find("LingQuBtn").gameObject.activeSelf);
			var missions = World.Find(Page + "/MissionList/Grid").transform;
			Assert.Equal("强化装备（1/3）", World.Label(missions.GetChild(1).gameObject, "Desc"));
			World.Click(missions.GetChild(1).gameObject, "GoToBtn");
			Assert.True(World.TipShown(30050045));
			World.Drain();
			World.Click(rewards.GetChild(0).gameObject, "LingQuBtn");
			Assert.Contains("\"TimeLimitActivityId\":16", World.Sent("CG_TimeLimitActivity_Ask"));
			Assert.True(World.RunUntil(() => rewards.GetChild(0).Find("YiLingQu").gameObject.activeSelf));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
		}
	}
}
