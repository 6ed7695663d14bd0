using UnityEngine;
using Xunit;

// The login window's own check on the way in: the enter-game button takes one click in five seconds, a second click
// shows tip 2132 while the first logs in (Msg_CS_Ask_Login).
[Collection("network")]
public class P1LoginTests
{
	[Fact]
	public void ASecondEnterGameClickWithinFiveSecondsShowsItsTip()
	{
		World.Enter();
		GameManager.gameManager.BackToLogin();
		GameObject login = null;
		Assert.True(World.RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(160);
		World.Drain();
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		Assert.True(World.TipShown(2132));
		World.Sent("Msg_CS_Ask_Login");
		World.WaitUI(UIInfo.SelCharCreateSelectRoot);
		// back into the world for the tests after this one
		World.Enter();
	}
}
