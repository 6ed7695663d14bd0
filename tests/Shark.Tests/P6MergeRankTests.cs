/*
 * Each test drives the merge-rank window the way a player would: it clicks the menu item, reads
 * the request the window sends, and waits on labels that the server's reply fills. The first test
 * goes through the window and then its rank tip. The second test changes the rank while the tip is
 * open. Both tests close every window in finally. The second test also sends the three-entry rank
 * again, so the shared world ends the way it started.
 */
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
			// The whole message is compared, so any added or reordered field fails this check, not
			// just a wrong Action.
			Assert.Equal("CG_MergeRankActivity_Ask {\"Action\":0,\"ActivityId\":9501}", World.Sent("CG_MergeRankActivity_Ask"));
			// The label fills only once the server answers Action 0, so this waits instead of
			// reading it at once.
			Assert.True(World.RunUntil(() => World.Label(Root + "/Consume") == "本期已消费：3200元宝"));
			Assert.Equal(3, World.Find(Root + "/Right/Grid").transform.childCount);
			// AwardInfo[2] is the second award row; its text gives the rank span that row pays.
			Assert.Equal("第2-3名", World.Label(Root + "/Right/Grid/AwardInfo[2]/Des"));
			Assert.Equal(2, World.Find(Root + "/First/Grid").transform.childCount);
			// The daily award is still unclaimed before DailyBtn is clicked, so its red point
			// shows.
			Assert.True(World.Find(Root + "/DailyBtn/RedPoint").activeSelf);
			World.Click(Root + "/DailyBtn");
			Assert.Equal("CG_MergeRankActivity_Ask {\"Action\":2,\"ActivityId\":9501}", World.Sent("CG_MergeRankActivity_Ask"));

			World.Click(Root + "/RankBtn");
			World.WaitUI(UIInfo.MergeConsumeRankTip);
			Assert.Equal("消费元宝", World.Label("MergeConsumeRankTip/ValueName"));
			// The rows come from the rank reply, so the count is waited for; three spenders give
			// three rows.
			Assert.True(World.RunUntil(() => World.Find("MergeConsumeRankTip/Rank/Grid").transform.childCount == 3));
			Assert.Equal("Qingyue", World.Label("MergeConsumeRankTip/Rank/Grid/RankInfo/Name"));
			Assert.Equal("3200", World.Label("MergeConsumeRankTip/Self/Value"));
			World.Click("MergeConsumeRankTip/UICommonTitle/Close");
			Assert.Null(World.UI(UIInfo.MergeConsumeRankTip));
		}
		finally
		{
			// The tip is closed by code as well, so it goes away even if an assert failed before
			// its own Close click.
			UIManager.CloseUI(UIInfo.MergeConsumeRankTip);
			World.Click(Root + "/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.MergeConsumeRankUI));
	}

	// the rank sent again with fewer spenders while the tip shows: the rows left over are hidden
	[Fact]
	public void TheRankTipHidesTheRowsOfAShorterRank()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/MergeRank");
		World.WaitUI(UIInfo.MergeConsumeRankUI);
		try
		{
			World.Click(Root + "/RankBtn");
			World.WaitUI(UIInfo.MergeConsumeRankTip);
			UnityEngine.Transform grid = World.Find("MergeConsumeRankTip/Rank/Grid").transform;
			Assert.True(World.RunUntil(() => grid.childCount == 3));
			// This rank has one spender instead of three, while the grid still holds three row
			// objects.
			World.Send("GC_MergeRankActivity_Ret {\"Action\":0,\"ActivityId\":9501,\"Param\":0,\"Data\":{\"ActivityId\":9501,\"RankList\":[{\"Guid\":100010,\"RankId\":1,\"Group\":1,\"StrParam1\":\"Qingyue\",\"IntParam1\":8800,\"IntParam3\":1}]},\"Unit\":{\"Guid\":100001,\"RankId\":1,\"Group\":1,\"StrParam1\":\"Lanxi\",\"IntParam1\":3200,\"IntParam3\":2,\"IntParam4\":0}}");
			// The extra rows are hidden, not destroyed, so childCount stays 3 and GetChild(2)
			// stays valid; this waits up to 2.
			Assert.True(World.RunUntil(() => !grid.GetChild(1).gameObject.activeSelf, 2));
			Assert.True(grid.GetChild(0).gameObject.activeSelf);
			Assert.False(grid.GetChild(2).gameObject.activeSelf);
		}
		finally
		{
			// The three-spender rank is sent back so that later tests in the collection see the
			// rows they expect.
			World.Send("GC_MergeRankActivity_Ret {\"Action\":0,\"ActivityId\":9501,\"Param\":0,\"Data\":{\"ActivityId\":9501,\"RankList\":[{\"Guid\":100010,\"RankId\":1,\"Group\":1,\"StrParam1\":\"Qingyue\",\"IntParam1\":8800,\"IntParam3\":1},{\"Guid\":100001,\"RankId\":1,\"Group\":1,\"StrParam1\":\"Lanxi\",\"IntParam1\":3200,\"IntParam3\":2},{\"Guid\":100009,\"RankId\":1,\"Group\":1,\"StrParam1\":\"Yunhe\",\"IntParam1\":1500,\"IntParam3\":3}]},\"Unit\":{\"Guid\":100001,\"RankId\":1,\"Group\":1,\"StrParam1\":\"Lanxi\",\"IntParam1\":3200,\"IntParam3\":2,\"IntParam4\":0}}");
			UIManager.CloseUI(UIInfo.MergeConsumeRankTip);
			World.Click(Root + "/CloseBtn");
		}
	}
}
