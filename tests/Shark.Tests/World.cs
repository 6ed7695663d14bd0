using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Shark;
using Xunit;

// The tests' one way into the world, shared by every part: the game's real start (GameLauncher -> HotFixStart.Start()),
// the login UI's enter-game click against the game server's stand-in, which answers with the login path's reply file
// and every part's (stubs/GameServer/*.replies), the first role's enter button, and the main HUD. The world is entered
// once per test process; a later Enter() finds the HUD up and closes the windows an earlier test left open. Test
// classes that use it carry [Collection("network")].
public static class World
{
	static GameServer s_Server;
	static LineLog s_Printed;
	static int s_EnterScene;
	static Vector3 s_EnterPos;
	static object s_EnterConnection;

	public static GameServer Server
	{
		get { return s_Server; }
	}

	static string ServerDir()
	{
		for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "stubs", "GameServer");
			if (File.Exists(Path.Combine(path, "login-path.replies")))
			{
				return path;
			}
		}
		throw new FileNotFoundException("stubs/GameServer/login-path.replies");
	}

	// login-path.replies first, then the parts' files in name order, as the README's start lists them
	public static string[] ReplyFiles()
	{
		string dir = ServerDir();
		List<string> files = new List<string> { Path.Combine(dir, "login-path.replies") };
		string[] parts = Directory.GetFiles(dir, "*.replies");
		Array.Sort(parts, StringComparer.Ordinal);
		foreach (string file in parts)
		{
			if (Path.GetFileName(file) != "login-path.replies")
			{
				files.Add(file);
			}
		}
		return files.ToArray();
	}

	/// <summary>The game at the main HUD, logged in to the server's stand-in as the first role.</summary>
	public static void Enter()
	{
		if (s_Server == null)
		{
			s_Printed = new LineLog();
			MessageJson json = new MessageJson();
			s_Server = new GameServer(json, ReplyBook.Load(ReplyFiles(), json), s_Printed, TextWriter.Null);
			s_Server.Start(0);
		}
		// a test that left the scene it entered (a copy, another map) or the connection it entered on (a reconnect, a
		// guest server) leaves the next one a new login
		if (UIManager.GetUIByUIInfo((int)EUIID.UI_MainUI) != null && NetWorkHelper.Instance.IsConnected
			&& GameManager.gameManager.RunningScene == s_EnterScene && NettyWorkHelper.Instance.tcpClient == s_EnterConnection)
		{
			MessageBoxLogic.CloseBox();
			UIManager.Instance().CloseAllPopUI();
			UIManager.CloseAllTipUI();
			// a test may have walked the role (AutoSearch to an NPC): it stands again where it entered the world
			var player = ObjManager.Instance.MainPlayer;
			if (player != null)
			{
				GameManager.gameManager.AutoSearch.Stop();
				player.StopMove();
				player.NavAgent.ResetPath();
				player.Position = s_EnterPos;
			}
			RunFrames(2);
			Drain();
			return;
		}
		// the process's one start (a test may have made a bare GameManager without it)
		if (UnityInvoke.Instance == null)
		{
			// the start reads the tables on its own thread and waits for it: a table test's earlier load must not let
			// the game run on while that thread empties and refills them
			GameManager.IsFinishReadTables = false;
			GameObject first = new GameObject("GameLauncher");
			first.AddComponent<GameLauncher>();
		}
		else
		{
			MessageBoxLogic.CloseBox();
			// a test that went back to login itself: its load of the login scene ends first, it is not loaded twice
			RunUntil(() => !LoadingWindow.IsLoading, 30);
			if (UIManager.GetUIByUIInfo(UIInfo.LogOnUI) == null)
			{
				GameManager.gameManager.BackToLogin();
				RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30);
			}
		}
		GameObject login = null;
		Assert.True(RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null, 60), "no login UI");
		DataInstance<Tab_fwqlist>.Instance.ListData[0].Port = s_Server.Port;
		// the enter-game button takes one click in five seconds
		RunFrames(160);
		Drain();
		Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		GameObject roles = null;
		Assert.True(RunUntil(() => (roles = UIManager.GetUIByUIInfo(UIInfo.SelCharCreateSelectRoot)) != null, 30), "no role list");
		Click(roles, "SelectPanel/EnterBtn");
		Assert.True(RunUntil(() => UIManager.GetUIByUIInfo((int)EUIID.UI_MainUI) != null, 30), "no main HUD");
		// the data the server sends on entering (its replies to CG_ENTER_SCENE_OK, every part's) is all in and handled
		// before a test begins: a line sent meanwhile waits until those replies are written, and the client's queue of
		// received messages is empty once nothing more is on its socket
		Sent("CG_ENTER_SCENE_OK", 30);
		s_Server.SendToAll("Msg_Pong {\"send_ping_time\":9000000000000000,\"send_pong_time\":0}");
		var queued = typeof(NetworkSystem).GetField("m_QueuePair", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.True(RunUntil(() => ((System.Collections.Concurrent.ConcurrentQueue<object>)queued.GetValue(NetworkSystem.Instance)).IsEmpty
			&& NettyWorkHelper.Instance.tcpClient.Available == 0, 30), "entering data not handled");
		// the HUD's panels settle
		RunFrames(30);
		Drain();
		s_EnterScene = GameManager.gameManager.RunningScene;
		s_EnterConnection = NettyWorkHelper.Instance.tcpClient;
		s_EnterPos = ObjManager.Instance.MainPlayer.Position;
	}

	/// <summary>Forgets what the server printed so far.</summary>
	public static void Drain()
	{
		string line;
		while (s_Printed.Lines.TryTake(out line))
		{
		}
	}

	/// <summary>Runs frames until done() holds (at most the seconds given); whether it holds.</summary>
	public static bool RunUntil(Func<bool> done, double seconds = 10)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.Elapsed.TotalSeconds < seconds)
		{
			EngineLoop.Tick(1f / 30f);
			Thread.Sleep(2);
		}
		return done();
	}

	public static void RunFrames(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			EngineLoop.Tick(1f / 30f);
		}
	}

	/// <summary>The active GameObject at path, as the Player finds it: the first name is any active GameObject's
	/// (the shallowest wins), the rest are active children; a name's [n] is its n-th active same-named sibling.</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		List<GameObject> level = new List<GameObject>(EngineLoop.Roots);
		for (int i = 0; i < level.Count; i++)
		{
			GameObject go = level[i];
			if (!go.activeSelf)
			{
				continue;
			}
			// a first name without [n] takes any same-named node, as the breadth-first walk meets it
			if (go.name == names[0] || (go.transform.parent != null && names[0].StartsWith(go.name + "[")
				&& ActiveChild(go.transform.parent, names[0]) == go.transform))
			{
				Transform t = go.transform;
				for (int n = 1; n < names.Length && t != null; n++)
				{
					t = ActiveChild(t, names[n]);
				}
				if (t != null)
				{
					return t.gameObject;
				}
			}
			for (int c = 0; c < go.transform.childCount; c++)
			{
				level.Add(go.transform.GetChild(c).gameObject);
			}
		}
		return null;
	}

	static Transform ActiveChild(Transform t, string name)
	{
		int index = 1;
		int open = name.LastIndexOf('[');
		if (open > 0 && name.EndsWith("]") && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out index))
		{
			name = name.Substring(0, open);
		}
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i);
			if (c.name == name && c.gameObject.activeSelf && --index == 0)
			{
				return c;
			}
		}
		return null;
	}

	static GameObject Must(string path)
	{
		GameObject go = Find(path);
		Assert.True(go != null, "no active GameObject at " + path);
		return go;
	}

	static GameObject Must(GameObject root, string path)
	{
		Transform t = root.transform.Find(path);
		Assert.True(t != null, "no " + path + " under " + root.name);
		return t.gameObject;
	}

	/// <summary>Clicks the GameObject at path (NGUI's OnClick), then lets a frame run.</summary>
	public static void Click(string path)
	{
		UICamera.Click(Must(path));
		RunFrames(1);
	}

	public static void Click(GameObject root, string path)
	{
		UICamera.Click(Must(root, path));
		RunFrames(1);
	}

	public static string Label(string path)
	{
		return Must(path).GetComponent<UILabel>().text;
	}

	public static string Label(GameObject root, string path)
	{
		return Must(root, path).GetComponent<UILabel>().text;
	}

	/// <summary>Types text into the UIInput at path.</summary>
	public static void Type(string path, string text)
	{
		Must(path).GetComponent<UIInput>().value = text;
	}

	public static GameObject UI(int id)
	{
		return UIManager.GetUIByUIInfo(id);
	}

	/// <summary>The UI of that id once it is open (frames running meanwhile).</summary>
	public static GameObject WaitUI(int id, double seconds = 10)
	{
		GameObject ui = null;
		Assert.True(RunUntil(() => (ui = UIManager.GetUIByUIInfo(id)) != null, seconds), "UI " + id + " did not open");
		return ui;
	}

	/// <summary>The client's next message of that name as the server printed it ("CG_Name {json}"); the frames run
	/// meanwhile, and other messages printed before it are skipped.</summary>
	public static string Sent(string name, double seconds = 10)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			string line;
			if (s_Printed.Lines.TryTake(out line))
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

	/// <summary>Every message the client sends while the frames run for the seconds given.</summary>
	public static List<string> SentDuring(double seconds)
	{
		List<string> lines = new List<string>();
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			string line;
			while (s_Printed.Lines.TryTake(out line))
			{
				lines.Add(line);
			}
			EngineLoop.Tick(1f / 30f);
			Thread.Sleep(2);
		}
		return lines;
	}

	/// <summary>Sends "GC_Name {json}" to the client, as typed on the server's stdin, and lets frames run for it to
	/// arrive and be handled.</summary>
	public static void Send(string line)
	{
		s_Server.SendToAll(line);
		RunFrames(10);
	}

	/// <summary>Whether the floating tip (or any active label) shows the text of that string id (formatted with args),
	/// frames running meanwhile up to three seconds; a tip still waiting in MessageTipManager's queue for the HUD's
	/// tip panel counts as shown.</summary>
	public static bool TipShown(int strId, params object[] args)
	{
		string text = StrDictionary.GetClientDictionaryString(strId, args);
		MessageTipManager tips = GameManager.gameManager.MessagtTipManager;
		bool queued = false;
		return RunUntil(() =>
		{
			while (tips.ContainCachedTips())
			{
				string message = tips.DequeueTips().Message;
				queued |= message != null && message.Contains(text);
			}
			return queued || TextShown(text, 0);
		}, 3);
	}

	public static bool TextShown(string text, double seconds = 5)
	{
		return RunUntil(() =>
		{
			foreach (GameObject root in EngineLoop.Roots)
			{
				foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
				{
					if (label.text != null && label.text.Contains(text))
					{
						return true;
					}
				}
			}
			return false;
		}, seconds);
	}
}
