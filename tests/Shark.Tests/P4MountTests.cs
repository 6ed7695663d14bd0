using Games.LogicObj;
using Shark;
using Xunit;

// Mount: the skill bar's ride button (shown with function 39, the fly button's) asks the server to ride; the server's
// GC_PetRideMount_Ret mounts the main player. The fly button in a scene that forbids flying shows its tip; in 落霞谷
// (FB_SceneClass 11, IsCanFly) it asks to take off (CG_FLYSTATE) and the server's answer puts the role in the air with
// the flying HUD (FlyRootLogic), whose land button asks to land (CG_FLYSTATE isFly false): the server's answer sets the role
// down on the scene's ground (CG_SetFlyLimit) and the fly button shows again.
[Collection("network")]
public class P4MountTests
{
	const string BtnGrid = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/BtnGrid/";

	[Fact]
	public void TheRideButtonAsksToRideAndTheServersReplyMountsTheMainPlayer()
	{
		World.Enter();
		Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
		try
		{
			World.Click(BtnGrid + "RideBtn");
			Assert.Equal("CG_PetRideMount_Ask {\"Index\":-1}", World.Sent("CG_PetRideMount_Ask"));
			Assert.True(World.RunUntil(() => player.MountID == 1 && player.MountObj != null));
			Assert.Equal(1, GameManager.gameManager.PlayerDataPool.m_MountId);
			Assert.NotNull(World.Find("MountPlayer"));
		}
		finally
		{
			World.Send("GC_PetRideMount_Ret {\"ObjId\":1,\"CharMountId\":-1}");
		}
		Assert.Equal(-1, player.MountID);
	}

	[Fact]
	public void TheFlyButtonInASceneThatForbidsFlyingShowsItsTip()
	{
		World.Enter();
		World.Drain();
		World.Click(BtnGrid + "FlyBtn");
		Assert.True(World.TipShown(11206));
		Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_FLYSTATE "));

		Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
		EnterScene(11);
		try
		{
			World.Click(BtnGrid + "FlyBtn");
			Assert.Contains("\"isFly\":true", World.Sent("CG_FLYSTATE"));
			Assert.True(World.RunUntil(() => player.IsFlying && player.IsCanFlyOperate && World.Find("UI_MainUI/BottomRight/FlyUI/Land/LandBtn") != null));
			World.Click("UI_MainUI/BottomRight/FlyUI/Land/LandBtn");
			Assert.Contains("\"isFly\":false", World.Sent("CG_FLYSTATE"));
			Assert.Equal("CG_SetFlyLimit {\"IsLimit\":false}", World.Sent("CG_SetFlyLimit"));
			Assert.False(player.IsFlying);
			Assert.Equal(0f, player.Position.y);
		}
		finally
		{
			// the server sets the role down (if the landing failed), and moves it back to the city
			if (player.IsFlying)
			{
				World.Send("GC_ResetFlyState {\"ObjId\":1,\"IsFlying\":false}");
				World.RunUntil(() => !player.IsFlying);
			}
			EnterScene(10);
		}
		Assert.NotNull(World.Find(BtnGrid + "FlyBtn"));
	}

	static void EnterScene(int scene)
	{
		World.Send("GC_ENTER_SCENE {\"sceneclass\":" + scene + ",\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == scene && World.UI(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(30);
	}
}
