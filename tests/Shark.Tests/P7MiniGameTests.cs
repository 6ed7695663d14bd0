using Shark;
using UnityEngine;
using Xunit;

// The quiz's mini games, as the activity hall opens them (FB_ActivityBase 35 and 36, time-limited, their UIID): the timed
// jigsaw (PicturePuzzleUI, 3372) and the flying knife (FlyCutterUI, 3300). Each asks CG_SMDPuzzleData type 0; the
// server's day (level 1 cleared) shows level 2 ready; the join reward's claim sends type 1 and the answer marks it got;
// the all-clear reward, not reached, shows its tip and sends nothing.
[Collection("network")]
public class P7MiniGameTests
{
	static void OpenFromHall(string name)
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		for (int i = 0; i < items.childCount; i++)
		{
			if (items.GetChild(i).gameObject.activeSelf && World.Label(items.GetChild(i).gameObject, "Name") == name)
			{
				World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
			}
		}
	}

	[Theory]
	[InlineData("限时拼图", UIInfo.PicturePuzzleUI, "PicturePuzzleUI", 49018)]
	[InlineData("飞刀斩妖", UIInfo.FlyCutterUI, "FlyCutterUI", 51020)]
	public void TheHallOpensTheGameAndItsJoinRewardIsClaimed(string name, int ui, string root, int tip)
	{
		World.Enter();
		OpenFromHall(name);
		Assert.NotNull(World.WaitUI(ui));
		try
		{
			Assert.Contains("\"type\":0", World.Sent("CG_SMDPuzzleData"));
			Assert.True(World.RunUntil(() => World.Label(root + "/Ready/Level") == "第2关"));
			Assert.True(World.Find(root + "/Info/Reward1/Effect").activeSelf);

			World.Click(root + "/Info/Reward1");
			Assert.Contains("\"type\":1", World.Sent("CG_SMDPuzzleData"));
			Assert.True(World.RunUntil(() => World.Find(root).transform.Find("Info/Reward1/HasGot").gameObject.activeSelf));

			World.Drain();
			World.Click(root + "/Info/Reward2");
			Assert.True(World.TipShown(tip));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_SMDPuzzleData"));
		}
		finally
		{
			UIManager.CloseUI(ui);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}

	// The level's time running out fails it: the failure (type 5) names the level played (index 1, 第2关), not the next.
	[Fact]
	public void TheLevelsTimeRunningOutSendsTheFailureOfThatLevel()
	{
		World.Enter();
		OpenFromHall("限时拼图");
		Assert.NotNull(World.WaitUI(UIInfo.PicturePuzzleUI));
		try
		{
			Assert.True(World.RunUntil(() => World.Label("PicturePuzzleUI/Ready/Level") == "第2关"));
			World.Drain();
			World.Click("PicturePuzzleUI/Ready/StartBtn");
			Assert.Contains("\"type\":4", World.Sent("CG_SMDPuzzleData"));
			World.RunFrames(92 * 30);
			Assert.Contains("\"type\":5,\"succeed\":0,\"index\":1,", World.Sent("CG_SMDPuzzleData"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PicturePuzzleUI);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}
}
