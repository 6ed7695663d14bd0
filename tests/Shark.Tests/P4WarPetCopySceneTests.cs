/*
 * Each step drives the client through the World helper: it clicks a path, waits for a window, and
 * then reads labels, tips and sent messages. The assertions run inside try, so the finally block
 * runs even when one fails. It pushes an entry into scene 10, waits until that scene is running
 * with no loading window, and enters again, so later tests in the serial "network" collection
 * start from the same place.
 */
using Shark;
using UnityEngine;
using Xunit;

// The war-pet copy scene: the activity hall's 战宠副本 (FB_ActivityBase 70) opens CombatPetCopySceneEnter (587) on its first
// chapter: its stages (FB_CombatPetScene), the first open, the second locked (its click shows 2030910); the challenge sends
// CG_EnterCombatPetScene and CG_RequestGoToCopyScene, and the server moves the role into the copy scene.
[Collection("network")]
public class P4WarPetCopySceneTests
{
	const string W = "CombatPetCopySceneEnter/";

	[Fact]
	public void TheHallsWarPetCopySceneListsItsStagesAndTheChallengeEntersTheFirst()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		// The type list's second child is sent OnClick directly, and two frames pass so the item
		// list can refill before it is read.
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		// The entry is found by its Name label, not by its position, and every match has its
		// CopySceneBtn clicked.
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == "战宠副本")
			{
				World.Click(items.GetChild(i).gameObject, "CopySceneBtn");
			}
		}
		World.WaitUI(UIInfo.CombatPetCopySceneEnter);
		try
		{
			Assert.Equal("战宠副本", World.Label(W + "UICommonTitle/Title"));
			Assert.Equal("第一章 火灵", World.Label(W + "Stage/Name"));
			// The expected text keeps its colour tags, because the label's raw text includes them.
			Assert.Equal("[5FFFB9]0/5[-]", World.Label(W + "JoinCount"));
			Transform grid = World.Find(W + "ScrollView/Grid").transform;
			Assert.Equal("火灵洞", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Equal("玄冰窟", World.Label(grid.GetChild(1).gameObject, "Name"));
			Assert.Equal("通关上一关后解锁", World.Label(grid.GetChild(1).gameObject, "UnLock"));
			grid.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(1);
			Assert.True(World.TipShown(2030910));

			World.Drain();
			World.Click(W + "EnterBtn");
			Assert.Equal("CG_EnterCombatPetScene {\"LevelId\":1}", World.Sent("CG_EnterCombatPetScene"));
			Assert.Contains("\"CopySceneId\":751", World.Sent("CG_RequestGoToCopyScene"));
			// Both conditions must hold, so the test does not pass while scene 1402 is still
			// loading. The second argument is 30.
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1402 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			Assert.Null(World.UI(UIInfo.CombatPetCopySceneEnter));
		}
		finally
		{
			// This runs whether or not the challenge succeeded, and returns the role to scene 10.
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
}
