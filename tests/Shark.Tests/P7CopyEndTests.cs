using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// The copy scene's end: in the tower (entered from the top-right menu) the server's GC_CopySceneEnd opens the end
// window (PveCopyEndUI, 179) on the tower's win page: the exp, the rewards, the next floor (the highest cleared, mission
// data 110, plus one) and its power; "next floor" sends CG_RequestTower again. With the next floor above the role's
// level only the mask is left, whose click leaves the copy scene (CG_OptOnCSEnd) and the server brings the role back.
[Collection("network")]
public class P7CopyEndTests
{
	const string Page = "PveCopyEndUI/MainPanel/TowerWin/";
	const string End = "GC_CopySceneEnd {\"IsSuccess\":true,\"CopySceneId\":1301,\"Exp\":8000,\"RewardItemId\":[101000001,101000002],\"RewardItemCount\":[3,5]}";

	static void EnterTowerAndEnd(int maxCleared = 103, string end = End)
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/TongTianTa");
		World.WaitUI(UIInfo.TowerPanel);
		World.Click("TowerPanel/Bottom/EnterBtn");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1301 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		// the server's record of the highest floor cleared, then the end
		World.Send("GC_Sync_MD {\"m_nIdx\":110,\"m_nData\":" + maxCleared + "}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(110) == maxCleared));
		World.Send(end);
		World.WaitUI(UIInfo.PveCopyEndUI);
	}

	static void BackToTown()
	{
		UIManager.CloseUI(UIInfo.PveCopyEndUI);
		World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.Enter();
	}

	[Fact]
	public void TheEndShowsTheRewardsAndTheNextFloorAsksTheTowerAgain()
	{
		World.Enter();
		try
		{
			EnterTowerAndEnd();
			Assert.True(World.RunUntil(() => World.Find(Page + "ContinueBtn") != null));
			Assert.Equal("8000", World.Label(Page + "Exp"));
			Transform grid = World.Find(Page + "Reward/Grid").transform;
			Assert.Equal(new[] { "强化石", "金创药" }, Enumerable.Range(0, grid.childCount).Select(i => World.Label(grid.GetChild(i).gameObject, "Cell/Name")));
			Assert.Equal("推荐战力：40000", World.Label(Page + "Normal/Recommend"));
			Assert.StartsWith("下一层(", World.Label(Page + "ContinueBtn/Label"));
			World.Drain();
			World.Click(Page + "ContinueBtn");
			Assert.Contains("\"TowerId\":999", World.Sent("CG_RequestTower"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PveCopyEndUI) == null));
			// the countdown again, then the server moves the role into the tower anew
			World.Sent("CG_ClientCopySceneReady");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1301 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			BackToTown();
		}
	}

	[Fact]
	public void WithTheNextFloorAboveTheRolesLevelOnlyTheMaskLeaves()
	{
		World.Enter();
		try
		{
			EnterTowerAndEnd(104);
			Assert.True(World.RunUntil(() => World.Find(Page + "Exp") != null && World.Label(Page + "Exp") == "8000"));
			World.RunFrames(30);
			Assert.Null(World.Find(Page + "ContinueBtn"));
			Assert.Null(World.Find(Page + "ExitBtn"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			Assert.Contains("\"OptRequest\":0", World.Sent("CG_OptOnCSEnd"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.PveCopyEndUI) == null, 30));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":110,\"m_nData\":103}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(110) == 103));
			BackToTown();
		}
	}

	// The tower lost: the end's lose page (TowerLose) counts its return down; 再次挑战 asks the tower again
	// (CG_RequestTower 9999) and the server's countdown takes the role in anew.
	[Fact]
	public void ALostFloorShowsTheLosePageWhoseRetryAsksTheTowerAgain()
	{
		const string Lose = "PveCopyEndUI/MainPanel/TowerLose/";
		World.Enter();
		try
		{
			EnterTowerAndEnd(103, "GC_CopySceneEnd {\"IsSuccess\":false,\"CopySceneId\":1301}");
			Assert.True(World.RunUntil(() => World.Find(Lose + "ReturnBtn/Label") != null));
			Assert.StartsWith("返回(", World.Label(Lose + "ReturnBtn/Label"));
			Assert.Null(World.Find("PveCopyEndUI/MainPanel/TowerWin"));
			World.Drain();
			World.Click(Lose + "ContinueBtn");
			Assert.Contains("\"TowerId\":9999", World.Sent("CG_RequestTower"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PveCopyEndUI) == null));
			World.Sent("CG_ClientCopySceneReady");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1301 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			BackToTown();
		}
	}

	// A last reward the item table lacks is passed over and the end still offers the next floor.
	[Fact]
	public void ALastRewardNotInTheItemTableStillOffersTheNextFloor()
	{
		World.Enter();
		try
		{
			EnterTowerAndEnd(103, "GC_CopySceneEnd {\"IsSuccess\":true,\"CopySceneId\":1301,\"Exp\":8000,\"RewardItemId\":[101000001,999999999],\"RewardItemCount\":[3,1]}");
			Assert.True(World.RunUntil(() => World.Find(Page + "ContinueBtn") != null));
			Assert.Equal(1, World.Find(Page + "Reward/Grid").transform.childCount);
		}
		finally
		{
			BackToTown();
		}
	}
}
