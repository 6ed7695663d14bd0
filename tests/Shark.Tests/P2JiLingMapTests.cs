using Xunit;

// JiLing's explore map (the JiLing window's first tab, 6120): the maps of FB_JiLingMapBase (map 1 explored, base data)
// and the reward box with the rewards of two maps; the box shows them and 领取 sends CG_JiLingGetTreasureReward; the
// answer opens the box; the box clicked again with nothing left shows tip 30050063. A map's tip picks the next map.
[Collection("network")]
public class P2JiLingMapTests
{
	const string Map = "JiLingUILogic/MainPanel/JiLingExploreMapUILogic/";

	[Fact]
	public void TheExploreMapsRewardBoxIsClaimed()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JiLing/Close/Open/Btn");
		World.WaitUI(UIInfo.JiLingUILogic);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Map + "Maps/2") != null));
			Assert.Null(World.Find(Map + "Maps/3"));
			Assert.NotNull(World.Find(Map + "Maps/1/Stage"));
			World.Click(Map + "Box/Normal");
			Assert.True(World.RunUntil(() => World.Find(Map + "RewardPanel/Grid") != null && World.Find(Map + "RewardPanel/Grid").transform.childCount == 3));
			World.Click(Map + "RewardPanel/LingQuBtn");
			World.Sent("CG_JiLingGetTreasureReward");
			Assert.True(World.RunUntil(() => World.Find(Map + "Box/Open") != null));
			World.Click(Map + "Box/Open");
			Assert.True(World.TipShown(30050063));
			// a map's click opens its tip (JiLingMapTips, 622): name, words, rewards; 探索 picks it as the next map, and the
			// answer turns the button to 已预约 (2030391), which sends nothing more
			World.Click(Map + "Maps/2");
			UnityEngine.GameObject tip = World.WaitUI(UIInfo.JiLingMapTips);
			Assert.Equal("幽暗洞窟", World.Label(tip, "MapRoot/Title"));
			Assert.Equal(1, World.Find("JiLingMapTips/MapRoot/Grid").transform.childCount);
			World.Click(tip, "MapRoot/TanSuoBtn");
			Assert.Equal("CG_JiLingSelTreasureScene {\"TabId\":2}", World.Sent("CG_JiLingSelTreasureScene"));
			Assert.True(World.RunUntil(() => World.Label(tip, "MapRoot/TanSuoBtn/Label") == StrDictionary.GetClientDictionaryString(2030391)));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JiLingMapTips);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}
}
