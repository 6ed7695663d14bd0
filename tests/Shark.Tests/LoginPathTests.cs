using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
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

	// To the login UI (the process's one start, or back from where an earlier test left the game, the game's own way),
	// points the server list at the stand-in and clicks "enter game": the role list.
	static GameObject LogIn(GameServer server)
	{
		if (UnityInvoke.Instance == null)
		{
			GameObject first = new GameObject("GameLauncher");
			first.AddComponent<GameLauncher>();
		}
		else
		{
			BackToLogin();
		}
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

	// The client's next message of that name as the server printed it (the pings and the requests of an earlier
	// world that go out meanwhile are skipped); the frames run meanwhile, since the client sends and handles messages
	// in them.
	static string Sent(LineLog printed, string name, double seconds = 10)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			string line;
			if (printed.Lines.TryTake(out line))
			{
				if (line.StartsWith(name + " "))
				{
					return line;
				}
				continue;
			}
			EngineLoop.Tick(1f / 30f);
			Thread.Sleep(2);
		}
		throw new Xunit.Sdk.XunitException("the client sent no " + name);
	}

	static GameServer StartServer(LineLog printed, bool answersCreate = true)
	{
		MessageJson json = new MessageJson();
		string replies = ShippedReplyFile();
		if (!answersCreate)
		{
			// the create-role answers come from the test, as typed on the server's stdin
			replies = Path.GetTempFileName();
			File.WriteAllLines(replies, Array.FindAll(File.ReadAllLines(ShippedReplyFile()), l => !l.StartsWith("CG_CreateChar")));
		}
		GameServer server = new GameServer(json, ReplyBook.Load(replies, json), printed, TextWriter.Null);
		server.Start(0);
		return server;
	}

	static void BackToLogin()
	{
		MessageBoxLogic.CloseBox();
		GameManager.gameManager.BackToLogin();
		RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LogOnUI) != null && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null);
	}

	static void Stop(GameServer server)
	{
		// back to the login UI, as the kick box's confirm does: the HUD, whose panels listen to the process's events,
		// closes for the tests that fire them
		BackToLogin();
		server.Stop();
	}

	// Log in and get the role list: each role's name, level and class (FB_ChangeJobBase of its class).
	[Fact]
	public void TheLoginClickShowsTheRoleList()
	{
		LineLog printed = new LineLog();
		GameServer server = StartServer(printed);
		try
		{
			GameObject roles = LogIn(server);
			Sent(printed, "Msg_CS_Ask_Login");
			Assert.Equal("Lanxi", Label(roles, "SelectPanel/Roles/Role0/Name"));
			Assert.Equal("35", Label(roles, "SelectPanel/Roles/Role0/Level"));
			Assert.Equal(FB_ChangeJobBaseProvider.Instance.GetDataById(20).MenPaiName, Label(roles, "SelectPanel/Roles/Role0/MenPai"));
			Assert.Equal("Mobai", Label(roles, "SelectPanel/Roles/Role1/Name"));
			Assert.Equal("12", Label(roles, "SelectPanel/Roles/Role1/Level"));
			Assert.False(string.IsNullOrEmpty(Label(roles, "SelectPanel/Roles/Role1/MenPai")));
			Assert.Equal("Qiuyan", Label(roles, "SelectPanel/Roles/Role2/Name"));
			Assert.False(roles.transform.Find("SelectPanel/Roles/Role3").gameObject.activeSelf);
		}
		finally
		{
			Stop(server);
		}
	}

	// Create a role: the name goes out in CG_CreateChar; a name the server refuses (118) shows the code's tip and a
	// new random name; the role the server creates is selected at once (CG_SelectChar with its guid) and enters the world.
	[Fact]
	public void CreatingARoleShowsARefusedNameAndSelectsTheCreatedRole()
	{
		LineLog printed = new LineLog();
		GameServer server = StartServer(printed, false);
		try
		{
			GameObject roles = LogIn(server);
			Sent(printed, "Msg_CS_Ask_Login");
			Click(roles, "SelectPanel/CreateBtn");
			RunFrames(5);
			UIInput name = roles.transform.Find("CreatePanel/Bottom/NameInput").GetComponent<UIInput>();
			name.value = "Qingyun";
			Click(roles, "CreatePanel/Bottom/EnterBtn");
			Assert.Contains("\"CharName\":\"Qingyun\"", Sent(printed, "CG_CreateChar"));

			server.SendToAll("GC_RetCreateChar {\"CreateResult\":118}");
			string refused = StrDictionary.GetClientDictionaryString(11303);
			Assert.True(RunUntil(() => Array.Exists(roles.transform.Find("MessageTips").GetComponentsInChildren<UILabel>(), l => l.text.Contains(refused)), 10));
			Assert.NotEqual("Qingyun", name.value);

			Click(roles, "CreatePanel/Bottom/EnterBtn");
			Sent(printed, "CG_CreateChar");
			server.SendToAll("GC_RetCreateChar {\"CreateResult\":0,\"CharData\":{\"CharGuid\":100003,\"CharName\":\"Qingyun\",\"CharLvl\":1,\"CharMenPai\":40,\"CharSex\":1}}");
			Assert.Equal("CG_SelectChar {\"SelectCharGuid\":100003}", Sent(printed, "CG_SelectChar", 30));
			Sent(printed, "CG_ENTER_SCENE_OK", 30);
			Assert.True(RunUntil(() => UIManager.GetUIByUIInfo((int)EUIID.UI_MainUI) != null));
		}
		finally
		{
			Stop(server);
		}
	}

	// Enter the world: select a role, the scene to enter, the loading window, then the client says it is in
	// (CG_ENTER_SCENE_OK); the server's main player fills the player's data and creates the main player, whose main
	// HUD shows the name and level.
	[Fact]
	public void SelectingARoleEntersTheWorldToTheMainHUD()
	{
		LineLog printed = new LineLog();
		GameServer server = StartServer(printed);
		try
		{
			GameObject roles = LogIn(server);
			Sent(printed, "Msg_CS_Ask_Login");
			Obj_MainPlayer earlier = ObjManager.Instance.MainPlayer;
			Click(roles, "SelectPanel/EnterBtn");
			Assert.Equal("CG_SelectChar {\"SelectCharGuid\":100001}", Sent(printed, "CG_SelectChar"));
			Assert.Equal("CG_ENTER_SCENE_OK {\"isOK\":1}", Sent(printed, "CG_ENTER_SCENE_OK", 30));
			Assert.True(RunUntil(() => ObjManager.Instance.MainPlayer != null && ObjManager.Instance.MainPlayer != earlier));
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
			Stop(server);
		}
	}

	// Kicked in the world (the account logged in elsewhere): OnDisconnected shows the "replaced" box, and its confirm
	// goes back to login: the HUD closes and the login UI opens again.
	[Fact]
	public void AKickInTheWorldShowsItsBoxAndItsConfirmGoesBackToTheLoginUI()
	{
		LineLog printed = new LineLog();
		GameServer server = StartServer(printed);
		try
		{
			GameObject roles = LogIn(server);
			Sent(printed, "Msg_CS_Ask_Login");
			Click(roles, "SelectPanel/EnterBtn");
			Sent(printed, "CG_ENTER_SCENE_OK", 30);
			Assert.True(RunUntil(() => UIManager.GetUIByUIInfo((int)EUIID.UI_MainUI) != null));
			Assert.Null(UIManager.GetUIByUIInfo(UIInfo.LogOnUI));

			server.SendToAll("GC_KickMe_Ret {\"reason\":\"Del_For_Replaced\"}");
			GameObject box = null;
			Assert.True(RunUntil(() => (box = UIManager.GetUIByUIInfo(UIInfo.MessageBox)) != null, 10));
			Assert.Equal(StrDictionary.GetClientDictionaryString(11154), Label(box, "Content"));
			Click(box, "OKBtn");
			Assert.True(RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LogOnUI) != null && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null));
			Assert.Null(UIManager.GetUIByUIInfo((int)EUIID.UI_MainUI));
			Assert.Null(UIManager.GetUIByUIInfo(UIInfo.SelCharCreateSelectRoot));
		}
		finally
		{
			Stop(server);
		}
	}
}
