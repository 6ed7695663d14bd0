using Shark;
using Xunit;

// 合服消费榜 (MergeConsumeRankUI 3104) and its rank tip (MergeConsumeRankTip 830): the activity menu's FB_ActivityBase 9050
// (the server config's MergeRankActivitys) opens it on its activity (Event_OpenMergeRankUI); it asks the rank
// (CG_MergeRankActivity_Ask 0) and shows the role's spending, the rank awards of FB_MergeRankReward and the first's items;
// the daily award sends CG_MergeRankActivity_Ask 2; RankBtn (UIInfo.OtherRankingUI is 830) lists the spenders and the role.
[Collection("network")]
public class P6MergeRankTests
{
	const string Root = "MergeConsumeRankUI";

	[Fact]
	public void TheMergeRankShowsTheSpendingAwardsAndRank()
	{
		World.Enter();
		World.Drain();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/MergeRank");
		World.WaitUI(UIInfo.MergeConsumeRankUI);
		try
		{
			Assert.Equal("CG_MergeRankActivity_Ask {\"Action\":0,\"ActivityId\":9501}", World.Sent("CG_MergeRankActivity_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Root + "/Consume") == "本期已消费：3200元宝"));
			Assert.Equal(3, World.Find(Root + "/Right/Grid").transform.childCount);
			Assert.Equal("第2-3名", World.Label(Root + "/Right/Grid/AwardInfo[2]/Des"));
			Assert.Equal(2, World.Find(Root + "/First/Grid").transform.childCount);
			Assert.True(World.Find(Root + "/DailyBtn/RedPoint").activeSelf);
			World.Click(Root + "/DailyBtn");
			Assert.Equal("CG_MergeRankActivity_Ask {\"Action\":2,\"ActivityId\":9501}", World.Sent("CG_MergeRankActivity_Ask"));

			World.Click(Root + "/RankBtn");
			World.WaitUI(UIInfo.MergeConsumeRankTip);
			Assert.Equal("消费元宝", World.Label("MergeConsumeRankTip/ValueName"));
			Assert.True(World.RunUntil(() => World.Find("MergeConsumeRankTip/Rank/Grid").transform.childCount == 3));
			Assert.Equal("Qingyue", World.Label("MergeConsumeRankTip/Rank/Grid/RankInfo/Name"));
			Assert.Equal("3200", World.Label("MergeConsumeRankTip/Self/Value"));
			World.Click("MergeConsumeRankTip/UICommonTitle/Close");
			Assert.Null(World.UI(UIInfo.MergeConsumeRankTip));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MergeConsumeRankTip);
			World.Click(Root + "/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.MergeConsumeRankUI));
	}
}
