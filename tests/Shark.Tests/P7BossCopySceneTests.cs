/*
 * Drives one path through the activity hall: it opens the eternal-treasure tab, follows the second
 * target to the trial boss list, checks the count and the first boss's name, then checks that the
 * second boss's entry is refused before the first boss's entry goes through. The finally block
 * undoes every step whether or not an assertion failed. It closes the three windows and returns
 * the role to scene 10, so other tests in the "network" collection start from town.
 */
using Shark;
using UnityEngine;
using Xunit;

// 试炼首领 (dungeon): the activity hall's 永恒宝库 target 试炼首领 (FB_EternalTreasure 4, TargetItemLogic.ID_ShiLianBoss)
// opens BossCopyScene (248): FB_ShiLianBoss's bosses and today's tries; a boss opens its copy scene (252), whose single
// entry sends CG_RequestGoToCopyScene (the server moves the role in); a boss above the role's level shows its tip.
[Collection("network")]
public class P7BossCopySceneTests
{
	const string Page = "ActivityUI/EternalTreasureUILogic/";

	[Fact]
	public void TheTreasureTargetOpensTheTrialBossesWhoseEntrySendsItsAsk()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		GameObject hall = World.WaitUI(UIInfo.ActivityUI);
		try
		{
			// The tab is clicked by sending OnClick to the third child (index 2) of the hall's tab
			// grid; DontRequireReceiver stops Unity from logging an error if that child has no
			// handler.
			hall.transform.Find("Tabs/Grid").GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find(Page + "Targets/Grid/Target[2]") != null));
			Assert.Equal("击杀试炼首领2次（0/2）", World.Label(Page + "Targets/Grid/Target[2]/Dic"));
			World.Click(Page + "Targets/Grid/Target[2]/GotoBtn");
			World.WaitUI(UIInfo.BossCopyScene);
			Assert.Equal("今日次数：[5FFFB9]0/3", World.Label("BossCopyScene/Count"));
			Assert.Equal("赤炎魔君", World.Label("BossCopyScene/ScrollView/Grid/Boss[1]/Name"));
			World.Click("BossCopyScene/ScrollView/Grid/Boss[2]");
			World.WaitUI(UIInfo.BossCopySceneInfo);
			Assert.True(World.RunUntil(() => World.Label("BossCopySceneInfo/Name") == "试炼·玄冰"));
			// Drain clears what was already sent, so the SentDuring check below sees only what the
			// refused click sends.
			World.Drain();
			World.Click("BossCopySceneInfo/SingleBtn");
			Assert.True(World.TipShown(1671018));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToCopyScene"));
			World.Click("BossCopySceneInfo/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.BossCopySceneInfo) == null));
			World.Click("BossCopyScene/ScrollView/Grid/Boss[1]");
			World.WaitUI(UIInfo.BossCopySceneInfo);
			Assert.True(World.RunUntil(() => World.Label("BossCopySceneInfo/Name") == "试炼·赤炎"));
			World.Click("BossCopySceneInfo/SingleBtn");
			Assert.Contains("\"CopySceneId\":900", World.Sent("CG_RequestGoToCopyScene"));
			// Loading a scene takes longer than a UI change, so this wait gets the longer limit of
			// 30.
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1402 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BossCopySceneInfo);
			UIManager.CloseUI(UIInfo.BossCopyScene);
			UIManager.CloseUI(UIInfo.ActivityUI);
			// Moving to scene 10 runs even if the entry never happened, so the next test starts in
			// town.
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":1,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
}
