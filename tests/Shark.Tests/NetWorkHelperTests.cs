using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Shark;
using Xunit;

// NetWorkHelper is one per process: the tests that drive it run one at a time.
[CollectionDefinition("network", DisableParallelization = true)]
public class NetworkCollection
{
}

// Collects the lines that the game server's stand-in prints.
public class LineLog : TextWriter
{
	/// <summary>
	/// Holds the line being written; Write locks it so that concurrent writers do not mix their
	/// characters within one line.
	/// </summary>
	readonly StringBuilder m_Line = new StringBuilder();
	public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

	public override Encoding Encoding { get { return Encoding.UTF8; } }

	/// <summary>
	/// Only this overload is overridden, and TextWriter's other Write and WriteLine overloads pass
	/// their text to it character by character. A line ends at '\n' and a '\r' before it is
	/// trimmed, so "abc\r\n" gives "abc".
	/// </summary>
	public override void Write(char value)
	{
		lock (m_Line)
		{
			if (value == '\n')
			{
				Lines.Add(m_Line.ToString().TrimEnd('\r'));
				m_Line.Clear();
			}
			else
			{
				m_Line.Append(value);
			}
		}
	}

	/// <summary>
	/// Takes the oldest printed line, waiting up to timeoutMs, and fails the test with a message if
	/// none came.
	/// </summary>
	public string Next(int timeoutMs = 5000)
	{
		string line;
		Assert.True(Lines.TryTake(out line, timeoutMs), "the server printed nothing");
		return line;
	}
}

// NetWorkHelper's callbacks are the game's (NetworkSystem sets them at the start): a test that sets its own gives them
// back at its end, so that the game still logs in afterwards.
sealed class LentCallbacks : IDisposable
{
	readonly NetWorkHelper m_Net;
	readonly Action m_OnConnect;
	readonly Action<string> m_OnDisConnect;
	readonly Action<object> m_ProcessData;
	readonly Action<string> m_ConnectFail;

	/// <summary>
	/// Must be built before the test assigns its own callbacks, or it would save those instead of
	/// the game's.
	/// </summary>
	public LentCallbacks(NetWorkHelper net)
	{
		m_Net = net;
		m_OnConnect = net.m_ActOnConnect;
		m_OnDisConnect = net.m_ActOnDisConnect;
		m_ProcessData = net.m_ActProcessData;
		m_ConnectFail = net.ShowConnectFail;
	}

	/// <summary>
	/// Run it in finally or through using, so that a failing test still gives the game its
	/// callbacks back.
	/// </summary>
	public void Dispose()
	{
		m_Net.m_ActOnConnect = m_OnConnect;
		m_Net.m_ActOnDisConnect = m_OnDisConnect;
		m_Net.m_ActProcessData = m_ProcessData;
		m_Net.ShowConnectFail = m_ConnectFail;
	}
}

[Collection("network")]
public class NetWorkHelperTests
{
	[Fact]
	public void MessagesGoBothWaysOverLoopbackAndAClosedConnectionIsReported()
	{
		string replies = Path.GetTempFileName();
		File.WriteAllText(replies, "# test\nCG_DecomposeJieYuan_Ask -> GC_ENTER_SCENE {\"sceneclass\":1,\"sceneinst\":2,\"mainplayerserverid\":42,\"posX\":1.5}\n");
		MessageJson json = new MessageJson();
		LineLog printed = new LineLog();
		GameServer server = new GameServer(json, ReplyBook.Load(replies, json), printed, TextWriter.Null);
		server.Start(0);
		LentCallbacks lent = new LentCallbacks(NetWorkHelper.Instance);
		try
		{
			NetWorkHelper net = NetWorkHelper.Instance;
			bool connected = false;
			List<object> received = new List<object>();
			List<string> reasons = new List<string>();
			net.m_ActOnConnect = () => { connected = true; };
			net.m_ActProcessData = msg => { received.Add(msg); };
			net.m_ActOnDisConnect = reason => { reasons.Add(reason); };
			net.ShowConnectFail = desc => { throw new Exception("connect failed: " + desc); };

			// The asserts right after it expect the connect callback to have run before
			// ConnectServer returns.
			net.ConnectServer("127.0.0.1", server.Port);
			Assert.True(connected);
			Assert.True(net.IsMainServerIsCurrentServer());

			CG_DecomposeJieYuan_Ask ask = new CG_DecomposeJieYuan_Ask();
			// 40000000000 is beyond the int range; the printed JSON shows that it went out
			// unchanged.
			ask.List.AddRange(new long[] { 5, 40000000000L });
			Assert.True(net.SendMessage(ask));
			Assert.Equal("CG_DecomposeJieYuan_Ask {\"List\":[5,40000000000]}", printed.Next());

			DateTime until = DateTime.Now.AddSeconds(5);
			while (received.Count == 0 && DateTime.Now < until)
			{
				net.OnRecvMessage();
			}
			GC_ENTER_SCENE enter = Assert.IsType<GC_ENTER_SCENE>(Assert.Single(received));
			Assert.Equal(1, enter.sceneclass);
			Assert.Equal(2, enter.sceneinst);
			Assert.Equal(42, enter.mainplayerserverid);
			Assert.Equal(1.5f, enter.posX);
			Assert.True(net.ReceivedBytes > 6);

			// Sent just before the server closes its clients: it must still be delivered, as the
			// second message, by the time the loss is reported.
			server.SendToAll("GC_ENTER_SCENE {\"sceneclass\":3}");
			server.CloseClients();
			until = DateTime.Now.AddSeconds(5);
			while (reasons.Count == 0 && DateTime.Now < until)
			{
				net.OnRecvMessage();
			}
			Assert.Equal(2, received.Count);
			Assert.Equal(3, ((GC_ENTER_SCENE)received[1]).sceneclass);
			// A close from the server side is reported once, with LostReason, and
			// NettyWorkHelper's tcpClient is null afterwards.
			Assert.Equal(new List<string> { NetWorkHelper.LostReason }, reasons);
			Assert.Null(NettyWorkHelper.Instance.tcpClient);
		}
		finally
		{
			// Disconnect comes before Dispose, so any disconnect callback it raises reaches the
			// test's handler and not the game's.
			NetWorkHelper.Instance.Disconnect();
			lent.Dispose();
			server.Stop();
			File.Delete(replies);
		}
	}

	[Fact]
	public void AFailedConnectIsReportedAndAClientCloseIsAQuit()
	{
		// Binds and releases a port so that nothing listens there, which makes the connect below
		// fail.
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int freePort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();

		NetWorkHelper net = NetWorkHelper.Instance;
		using LentCallbacks lent = new LentCallbacks(net);
		bool connected = false;
		string failure = null;
		List<string> reasons = new List<string>();
		net.m_ActOnConnect = () => { connected = true; };
		net.m_ActOnDisConnect = reason => { reasons.Add(reason); };
		net.ShowConnectFail = desc => { failure = desc; };

		// A refused connect calls ShowConnectFail with a description instead of the connect
		// callback, and keeps no client.
		net.ConnectServer("127.0.0.1", freePort);
		Assert.False(connected);
		Assert.False(string.IsNullOrEmpty(failure));
		Assert.Null(NettyWorkHelper.Instance.tcpClient);

		// An empty reply book answers nothing, which is enough for a connect and a disconnect.
		GameServer server = new GameServer(new MessageJson(), new ReplyBook(), TextWriter.Null, TextWriter.Null);
		server.Start(0);
		try
		{
			net.ConnectServer("127.0.0.1", server.Port);
			Assert.True(connected);
			net.Disconnect();
			// A disconnect from the client side is reported as QuitReason, not LostReason.
			Assert.Equal(new List<string> { NetWorkHelper.QuitReason }, reasons);
			Assert.False(net.SendMessage(new CG_DecomposeJieYuan_Ask()));
		}
		finally
		{
			server.Stop();
		}
	}

	/// <summary>
	/// Walks up from the test binaries' folder until one holds stubs/GameServer/login-path.replies,
	/// so the shipped file is found wherever the build output sits; past the root it throws.
	/// </summary>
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

	/// <summary>
	/// Polls until count messages came or five seconds pass, asserts exactly count, and hands back
	/// a copy while clearing the shared list, so the next step counts from zero.
	/// </summary>
	static List<object> Receive(NetWorkHelper net, List<object> received, int count)
	{
		DateTime until = DateTime.Now.AddSeconds(5);
		while (received.Count < count && DateTime.Now < until)
		{
			net.OnRecvMessage();
		}
		Assert.Equal(count, received.Count);
		List<object> got = new List<object>(received);
		received.Clear();
		return got;
	}

	// The way from login to the scene as the shipped reply file plays it: each client message is printed by the
	// server and answered with the path's next server messages.
	[Fact]
	public void TheLoginPathReplyFileAnswersEachStep()
	{
		MessageJson json = new MessageJson();
		LineLog printed = new LineLog();
		GameServer server = new GameServer(json, ReplyBook.Load(ShippedReplyFile(), json), printed, TextWriter.Null);
		server.Start(0);
		using LentCallbacks lent = new LentCallbacks(NetWorkHelper.Instance);
		try
		{
			NetWorkHelper net = NetWorkHelper.Instance;
			List<object> received = new List<object>();
			// These callbacks only collect messages, so the game's handlers do not act on them.
			net.m_ActOnConnect = () => { };
			net.m_ActProcessData = msg => { received.Add(msg); };
			net.m_ActOnDisConnect = reason => { };
			net.ShowConnectFail = desc => { throw new Exception("connect failed: " + desc); };
			net.ConnectServer("127.0.0.1", server.Port);

			Msg_CS_Ask_Login login = new Msg_CS_Ask_Login();
			login.strAccount = "tester";
			net.SendMessage(login);
			// Each step first checks that the server printed the client's message, then counts its
			// replies.
			Assert.StartsWith("Msg_CS_Ask_Login {", printed.Next());
			// Login is answered with three messages, in order: the result, the server config and
			// the role list.
			List<object> got = Receive(net, received, 3);
			GC_LOGIN_RET ret = Assert.IsType<GC_LOGIN_RET>(got[0]);
			Assert.Equal(0, ret.result);
			Assert.False(string.IsNullOrEmpty(ret.session));
			Assert.Equal(20261201, Assert.IsType<GC_ServerConfig>(got[1]).DataServerOpen);
			GC_CharList list = Assert.IsType<GC_CharList>(got[2]);
			Assert.Equal(3, list.CharLst.Count);
			Assert.False(string.IsNullOrEmpty(list.CharLst[0].CharName));
			Assert.True(list.CharLst[0].CharLvl > 0);

			CG_CreateChar create = new CG_CreateChar();
			create.CharName = "Qingyun";
			net.SendMessage(create);
			Assert.StartsWith("CG_CreateChar {", printed.Next());
			GC_RetCreateChar created = Assert.IsType<GC_RetCreateChar>(Assert.Single(Receive(net, received, 1)));
			Assert.Equal(0, created.CreateResult);
			Assert.Equal("Qingyun", created.CharData.CharName);

			CG_SelectChar select = new CG_SelectChar();
			select.SelectCharGuid = list.CharLst[0].CharGuid;
			net.SendMessage(select);
			Assert.Equal("CG_SelectChar {\"SelectCharGuid\":" + list.CharLst[0].CharGuid + "}", printed.Next());
			// the scene to enter, then the functions open for the role and its missions
			Assert.IsType<GC_ENTER_SCENE>(Receive(net, received, 4)[0]);

			net.SendMessage(new CG_ENTER_SCENE_OK());
			Assert.StartsWith("CG_ENTER_SCENE_OK {", printed.Next());
			got = Receive(net, received, 6);
			GC_CREATE_PLAYER player = Assert.IsType<GC_CREATE_PLAYER>(got[0]);
			Assert.Equal(list.CharLst[0].CharName, player.name);
			Assert.IsType<GC_UserBaseData>(got[1]);
			// then the star-racing data, a world chat line, the detailed attributes and the third role's player (not in this scene)
			Assert.IsType<GC_ChatGetMsg>(got[3]);
		}
		finally
		{
			// The using declaration of lent lasts to the method's end, so the callbacks are
			// restored after this Disconnect.
			NetWorkHelper.Instance.Disconnect();
			server.Stop();
		}
	}
}
