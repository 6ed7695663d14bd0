using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// 小鸡快跑 (ChickenLittle), as the player reaches it: in the event's time (the server's config) the top-right activity
// menu holds it; it opens ChickenLittleUI (3029) with the tries, level, time and description, and asks
// CG_OpenChickenLittleUI for the daily missions; the missions tab (530) lists them, a done one's claim sends
// CG_RewardChickenLittleMission and the server's answer marks it claimed.
[Collection("network")]
public class P7ChickenTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot";

	// the menu's item that holds the event (a recycled item keeps its last name, parked off screen without data)
	static void Open()
	{
		Transform menu = World.Find(Menu).transform;
		GameObject item = Enumerable.Range(0, menu.childCount).Select(i => menu.GetChild(i).gameObject)
			.First(go => go.name == "ChickenLittle" && go.GetComponent<ActivityMenuItem>().ActivityData != null);
		item.SendMessage("OnClick");
		Assert.NotNull(World.WaitUI(UIInfo.ChickenLittleUI));
	}

	static GameObject Mission(string name)
	{
		Transform grid = World.Find("ChickenLittleDailyMission/Grid").transform;
		return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).gameObject)
			.FirstOrDefault(go => go.activeSelf && World.Label(go, "Name") == name);
	}

	[Fact]
	public void TheActivityMenuOpensTheEventAndADoneMissionIsClaimed()
	{
		World.Enter();
		Open();
		try
		{
			World.Sent("CG_OpenChickenLittleUI");
			Assert.Equal("[5FFFB9]3/3", World.Label("ChickenLittleUI/Info/JoinCount"));
			Assert.Equal("[5FFFB9]40级", World.Label("ChickenLittleUI/Info/Level"));
			Assert.Equal("每日19:30-20:00", World.Label("ChickenLittleUI/Info/OpenTime"));

			World.Click("ChickenLittleUI/DailyBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ChickenLittleDailyMission));
			GameObject done = Mission("百战小鸡");
			Assert.Equal("3/3", World.Label(done, "Progress"));
			Assert.Equal("2/5", World.Label(Mission("金蛋猎手"), "Progress"));
			Assert.True(done.transform.Find("LingQuBtn").gameObject.activeSelf);

			World.Click(done, "LingQuBtn");
			Assert.Contains("\"RewardLevel\":2", World.Sent("CG_RewardChickenLittleMission"));
			Assert.True(World.RunUntil(() => Mission("百战小鸡").transform.Find("AlreadyGet").gameObject.activeSelf));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ChickenLittleDailyMission);
			World.Click("ChickenLittleUI/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChickenLittleUI) == null));
		}
	}

	[Fact]
	public void BelowTheEventsLevelTheMatchShowsItsTipAndAsksNothing()
	{
		World.Enter();
		Open();
		World.Drain();
		World.Click("ChickenLittleUI/PvpBtn");
		Assert.True(World.TipShown(1135));
		Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestKuaFuActivityMach"));
		World.Click("ChickenLittleUI/CloseBtn");
		Assert.True(World.RunUntil(() => World.UI(UIInfo.ChickenLittleUI) == null));
	}
}
