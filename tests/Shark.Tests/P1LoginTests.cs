using Shark;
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
	// The login screen's notice (FB_gonggao, one tab a notice) and server list (FB_fwqlist, the group's servers); a
	// server whose start time is still to come answers the enter button with box 11149 and its opening time.
	[Fact]
	public void TheNoticeAndServerListShowAndAServerNotYetOpenShowsItsBox()
	{
		World.Enter();
		GameManager.gameManager.BackToLogin();
		GameObject login = null;
		Assert.True(World.RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.Click(login, "LoginMount/NoticeBtn");
		World.Click("Placard/Tabs/TabItem1");
		Assert.Equal("新区预告", World.Label("Placard/Title"));
		Assert.Contains("Shark二区", World.Label("Placard/Content"));
		World.Click("Placard/CloseBtn");

		World.Click(login, "LoginMount/AfterLogin/SelectedServer");
		World.Click(login, "ServerMount/BtnScroll/BtnGrid/ServerGroupBtn");
		Transform grid = login.transform.Find("ServerMount/CommonPanel/Scroll/Grid");
		Assert.Equal("Shark", World.Label(grid.GetChild(0).gameObject, "Name"));
		Assert.Equal("Shark二区", World.Label(grid.GetChild(1).gameObject, "Name"));
		grid.GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(2);
		Assert.Equal("Shark二区", World.Label(login, "LoginMount/AfterLogin/SelectedServer/ServerName"));
		World.Drain();
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		World.WaitUI(UIInfo.MessageBox);
		Assert.Equal(StrDictionary.GetClientDictionaryString(11149, "01-01 09:00"), World.Label("MessageBox/Content"));
		Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("Msg_CS_Ask_Login "));
		World.Click("MessageBox/OKBtn");
		// the first server picked again, and back into the world for the tests after this one
		World.Click(login, "LoginMount/AfterLogin/SelectedServer");
		World.Click(login, "ServerMount/BtnScroll/BtnGrid/ServerGroupBtn");
		grid.GetChild(0).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(2);
		Assert.Equal("Shark", World.Label(login, "LoginMount/AfterLogin/SelectedServer/ServerName"));
		World.Enter();
	}
}
