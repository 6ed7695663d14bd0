using Shark;
using UnityEngine;
using Xunit;

// Rankings: the ladder window's rank button opens the rankings (134, RankUILogic) on the ladder list (24): the types of
// FB_RankType, CG_RankListAsk, the server's players ranked and the role's own entry; the first row asks for its
// player (CG_RankViewPlayerInfo); a type row asks for its list; the role's own row shows tip 2030201.
[Collection("network")]
public class P5RankTests
{
	const string Rows = "RankUILogic/Rank/ScrollView/Grid/";

	[Fact]
	public void TheLaddersRankButtonListsThePlayersAndTheOwnRowShowsItsTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == "天梯") World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
		}
		World.WaitUI(UIInfo.LadderUIControl);
		try
		{
			Assert.True(World.RunUntil(() => World.Find("LadderUIControl/MainPanel/LadderMatchUILogic/RankBtn") != null));
			World.Drain();
			World.Click("LadderUIControl/MainPanel/LadderMatchUILogic/RankBtn");
			World.WaitUI(UIInfo.RankUILogic);
			Assert.Equal("CG_RankListAsk {\"Id\":24,\"Group\":0}", World.Sent("CG_RankListAsk"));
			Assert.Contains("\"rankId\":24", World.Sent("CG_RankViewPlayerInfo"));
			Transform types = World.Find("RankUILogic/Left/ScrollView/MainGrid").transform;
			Assert.Equal("天梯榜", World.Label(types.GetChild(1).gameObject, "Name"));
			Assert.Equal("Qingfeng", World.Label(Rows + "Item0/Name"));
			Assert.Equal("1850", World.Label(Rows + "Item0/Other"));
			Assert.Equal("Lanxi", World.Label(Rows + "Item1/Name"));
			Assert.Equal("天梯积分", World.Label("RankUILogic/Rank/Title/Other"));
			Assert.Equal("1200", World.Label("RankUILogic/My/Other"));

			World.Click(Rows + "Item1");
			Assert.True(World.TipShown(2030201));
			World.Drain();
			types.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.Equal("CG_RankListAsk {\"Id\":0,\"Group\":0}", World.Sent("CG_RankListAsk"));
			Assert.True(World.RunUntil(() => World.Label(Rows + "Item0/Name") == "Qingyue", 5));
			Assert.Equal("18000", World.Label("RankUILogic/My/Other"));
		}
		finally
		{
			if (World.UI(UIInfo.RankUILogic) != null) World.Click("RankUILogic/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.RankUILogic) == null));
			UIManager.CloseUI(UIInfo.LadderUIControl);
			World.RunFrames(2);
		}
	}
}
