using Games.LogicObj;
using Shark;
using Xunit;

// Mount: the skill bar's ride button (shown with function 39, the fly button's) asks the server to ride; the server's
// GC_PetRideMount_Ret mounts the main player. The fly button in a scene that forbids flying shows its tip.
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
	}
}
