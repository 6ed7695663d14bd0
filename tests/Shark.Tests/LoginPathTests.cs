using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using Xunit;

// The way from the login click to the world, as the player plays it: the real start (GameLauncher ->
// HotFixStart.Start()), the login UI's enter-game button, NetworkSystem -> NetWorkHelper over loopback to the game
// server's stand-in with the shipped reply file, the handlers, and the UIs they open.
[Collection("network")]
public class LoginPathTests
{
	static string ShippedReplyFile()
	{
		for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "stubs", "GameServer", "login-path.replies");
			if (File.Exists(path))
			{
				return path;
			}
		}
		throw new FileNotFoundException("stubs/GameServer/login-path.replies");
	}

	// Runs frames until done() holds (at most the seconds given).
	static bool RunUntil(Func<bool> done, double seconds = 30)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.Elapsed.TotalSeconds < seconds)
		{
			EngineLoop.Tick(1f / 30f);
			Thread.Sleep(2);
		}
		return done();
	}

	static void RunFrames(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			EngineLoop.Tick(1f / 30f);
		}
	}

	static void Click(GameObject ui, string path)
	{
		ui.transform.Find(path).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	static string Label(GameObject ui, string path)
	{
		return ui.transform.Find(path).GetComponent<UILabel>().text;
	}

	// Boots to the login UI, points the server list at the stand-in and clicks "enter game": the role list.
	static GameObject LogIn(GameServer server)
	{
		GameObject first = new GameObject("GameLauncher");
		first.AddComponent<GameLauncher>();
		GameObject login = null;
		Assert.True(RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null, 60));
		DataInstance<Tab_fwqlist>.Instance.ListData[0].Port = server.Port;
		// the button takes one click in five seconds
		RunFrames(160);
		Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		GameObject roles = null;
		Assert.True(RunUntil(() => (roles = UIManager.GetUIByUIInfo(UIInfo.SelCharCreateSelectRoot)) != null));
		return roles;
	}

	// The client's next message as the server printed it (the pings that go out meanwhile are skipped); the frames
	// run meanwhile, since the client sends and handles messages in them.
	static string NextSent(LineLog printed, double seconds = 10)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			string line;
			if (printed.Lines.TryTake(out line))
			{
				if (!line.StartsWith("Msg_Ping "))
				{
					return line;
				}
				continue;
			}
			EngineLoop.Tick(1f / 30f);
			Thread.Sleep(2);
		}
		throw new Xunit.Sdk.XunitException("the client sent nothing");
	}

	// One boot for the whole way (the statics the start fills are the process's): log in and get the role list
	// (name, level, class); select a role: the scene to enter, the loading window, then the client says it is in
	// (CG_ENTER_SCENE_OK) and the server's main player fills the player's data and creates the main player, whose main HUD shows the name and level.
	[Fact]
	public void TheLoginClickShowsTheRoleListAndSelectingARoleEntersTheWorld()
	{
		LineLog printed = new LineLog();
		MessageJson json = new MessageJson();
		GameServer server = new GameServer(json, ReplyBook.Load(ShippedReplyFile(), json), printed, TextWriter.Null);
		server.Start(0);
		try
		{
			GameObject roles = LogIn(server);
			Assert.StartsWith("Msg_CS_Ask_Login {", NextSent(printed));
			Assert.Equal("Lanxi", Label(roles, "SelectPanel/Roles/Role0/Name"));
			Assert.Equal("35", Label(roles, "SelectPanel/Roles/Role0/Level"));
			Assert.Equal(FB_ChangeJobBaseProvider.Instance.GetDataById(1).MenPaiName, Label(roles, "SelectPanel/Roles/Role0/MenPai"));
			Assert.Equal("Mobai", Label(roles, "SelectPanel/Roles/Role1/Name"));
			Assert.Equal("12", Label(roles, "SelectPanel/Roles/Role1/Level"));
			Assert.False(string.IsNullOrEmpty(Label(roles, "SelectPanel/Roles/Role1/MenPai")));
			Assert.False(roles.transform.Find("SelectPanel/Roles/Role2").gameObject.activeSelf);

			Click(roles, "SelectPanel/EnterBtn");
			Assert.Equal("CG_SelectChar {\"SelectCharGuid\":100001}", NextSent(printed));
			Assert.Equal("CG_ENTER_SCENE_OK {\"isOK\":1}", NextSent(printed, 30));
			Assert.True(RunUntil(() => ObjManager.Instance.MainPlayer != null));
			Assert.Equal(10, GameManager.gameManager.RunningScene);
			Assert.Equal("Lanxi", GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName);
			Assert.Equal(35, GameManager.gameManager.PlayerDataPool.AttrData.Level);
			Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LoadingWindow));
			// the main HUD is up: its top-left player board shows the name and level
			Assert.NotNull(UIManager.GetUIByUIInfo((int)EUIID.UI_MainUI));
			GameObject board = NewMianUIControlLogic.Instance.GetObjByAnchor(EMainUIAchorType.Type_TopLeft, (int)EUIId.PlayerInfPanel);
			Assert.Equal("Lanxi", Label(board, "Name"));
			Assert.Equal("35", Label(board, "Level"));
		}
		finally
		{
			// the HUD's panels listen to the process's events: close it for the tests that fire them
			UIManager.CloseUI((int)EUIID.UI_MainUI, false, true);
			NetworkSystem.Instance.Reset();
			server.Stop();
		}
	}
}
