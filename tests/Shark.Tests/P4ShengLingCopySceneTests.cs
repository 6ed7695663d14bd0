/*
 * Reaches the time-cave window through the activity hall and checks its first level: the boss
 * names, the two bosses picked, and the drop box. It then unpicks both bosses and checks the
 * empty-pick tip. Next it picks Boss0 alone, confirms the message box, checks the
 * CG_ShengLingCopyScen line, and waits for scene 1402 to finish loading. The finally block closes
 * the window, resets the pet data's cached copy type, and, when the scene has changed, returns to
 * scene 10 and enters again.
 */
using UnityEngine;
using Xunit;

// 时光洞府 (418, ShengLingCopySceneUILogic): the activity hall's time-limited 时光洞府 (FB_ActivityBase 2006, UIID 418) opens it on its
// first level (FB_ShengLingCopySceneType) with the level's four bosses, the two the spirits' total level allows picked (their drops
// shown); 出发 with none picked shows 1662357, with one (of two) asks first and sends CG_ShengLingCopyScen; 全部掉落 opens 419.
[Collection("network")]
public class P4ShengLingCopySceneTests
{
	const string W = "ShengLingCopySceneUILogic/";

	[Fact]
	public void TheHallOpensTheCopySceneAndItsGoSendsThePickedBosses()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		// The second type tab lists the time-limited activities.
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(5);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		// Every item whose Name label reads 时光洞府 has its CanJoinBtn clicked.
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == "时光洞府") World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
		}
		World.WaitUI(UIInfo.ShengLingCopySceneUILogic);
		try
		{
			Assert.Equal("普通", World.Label(W + "SelectBtn/Name"));
			Assert.Equal("灵犀", World.Label(W + "BossGrid/Boss0/Name"));
			Assert.Equal("已选择首领：2/2", World.Label(W + "Bottom/Desc1"));
			Assert.NotNull(World.Find(W + "BossGrid/Boss2/Select"));
			World.Click(W + "Right/AllDropBtn");
			World.WaitUI(UIInfo.TipShengLingDropBox);
			UIManager.CloseUI(UIInfo.TipShengLingDropBox);

			// Boss1 and Boss2 are the two picked when the window opens, so these clicks unpick
			// both of them (2/2 becomes 0/2).
			World.Click(W + "BossGrid/Boss1");
			World.Click(W + "BossGrid/Boss2");
			Assert.Equal("已选择首领：0/2", World.Label(W + "Bottom/Desc1"));
			World.Click(W + "Bottom/GoBtn");
			Assert.True(World.TipShown(1662357));
			// With one of the two picked, Go first opens a MessageBox, and the message is only
			// sent after OK. Boss0 goes out as id 101 with TypeId 1.
			World.Click(W + "BossGrid/Boss0");
			World.Click(W + "Bottom/GoBtn");
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_ShengLingCopyScen {\"BossList\":[101],\"TypeId\":1}", World.Sent("CG_ShengLingCopyScen"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1402 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShengLingCopySceneUILogic);
			GameManager.gameManager.PlayerDataPool.PetData.CacheShengLingCopySceneType = -1;
			// GC_ENTER_SCENE for scene 10 is pushed only when the run left scene 10. The wait then
			// lets loading end, and World.Enter runs again.
			if (GameManager.gameManager.RunningScene != 10)
			{
				World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
				Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
				World.Enter();
			}
		}
	}
}
