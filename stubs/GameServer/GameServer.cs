// The game server's stand-in. It keeps no game rules: it listens on 127.0.0.1, reads NetWorkHelper's frames,
// decodes each client message with the project's message classes and prints it as one line "CG_Name {json}" on its
// output, and sends the GC_* messages that it is given: from the reply file ("CG_Name -> GC_Name {json}", sent when
// that CG_Name comes in) and from stdin ("GC_Name {json}", sent at once to every client; given while no client is
// connected, it waits for the next one and goes out after the replies to its first message). The stdin line "close"
// closes the clients' connections. Status lines go to stderr.
//
//   GameServer [port] [reply-file ...]  port: default 7001, the server list's (FB_fwqlist) port; any number of reply
//                                       files (login-path.replies and one a part), read in the order given
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Shark;

public class GameServer
{
	public const int DefaultPort = 7001;

	readonly MessageJson m_Json;
	readonly ReplyBook m_Replies;
	readonly TextWriter m_Out;
	readonly TextWriter m_Log;
	readonly ProtoNetSerialize m_Serialize = new ProtoNetSerialize();
	readonly List<TcpClient> m_Clients = new List<TcpClient>();
	readonly List<object> m_Waiting = new List<object>();
	TcpListener m_Listener;

	public int Port { get; private set; }

	public GameServer(MessageJson json, ReplyBook replies, TextWriter output, TextWriter log)
	{
		m_Json = json;
		m_Replies = replies;
		m_Out = output;
		m_Log = log;
		m_Serialize.Init();
	}

	public static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
		MessageJson json = new MessageJson();
		ReplyBook replies = new ReplyBook();
		if (args.Length > 1)
		{
			string[] files = args[1..];
			replies = ReplyBook.Load(files, json);
			Console.Error.WriteLine("replies: " + replies.Count + " from " + string.Join(", ", files));
			foreach (string skipped in replies.Skipped)
			{
				Console.Error.WriteLine("skipped " + skipped);
			}
		}
		TextWriter output = TextWriter.Synchronized(Console.Out);
		GameServer server = new GameServer(json, replies, output, TextWriter.Synchronized(Console.Error));
		server.Start(port);
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			if (line == "close")
			{
				server.CloseClients();
				continue;
			}
			try
			{
				server.SendToAll(line);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("not sent: " + e.Message);
			}
		}
		// stdin ended: keep serving the reply file until the process is stopped.
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	public void Start(int port)
	{
		m_Listener = new TcpListener(IPAddress.Loopback, port);
		m_Listener.Start();
		Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
		m_Log.WriteLine("listening on 127.0.0.1:" + Port);
		Thread accept = new Thread(AcceptLoop);
		accept.IsBackground = true;
		accept.Start();
	}

	public void Stop()
	{
		m_Listener.Stop();
		CloseClients();
	}

	public void CloseClients()
	{
		lock (m_Clients)
		{
			foreach (TcpClient client in m_Clients)
			{
				client.Close();
			}
			m_Clients.Clear();
		}
		m_Log.WriteLine("connections closed");
	}

	// Sends "GC_Name {json}" to every connected client; with none connected, it waits for the next one's first message.
	public void SendToAll(string line)
	{
		object msg = m_Json.FromLine(line);
		lock (m_Clients)
		{
			// after lines already waiting, in their order
			lock (m_Waiting)
			{
				if (m_Clients.Count == 0 || m_Waiting.Count > 0)
				{
					m_Waiting.Add(msg);
					m_Log.WriteLine("no client connected: " + msg.GetType().Name + " waits for the next one");
					return;
				}
			}
			foreach (TcpClient client in m_Clients)
			{
				Send(client, msg);
			}
		}
	}

	void Send(TcpClient client, object msg)
	{
		ushort id;
		byte[] body = m_Serialize.Serialize(msg, out id);
		byte[] frame = NetFrameBuffer.Pack(id, body);
		lock (client)
		{
			client.GetStream().Write(frame, 0, frame.Length);
		}
		m_Log.WriteLine("sent " + m_Json.ToLine(msg));
	}

	void AcceptLoop()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = m_Listener.AcceptTcpClient();
			}
			catch (Exception)
			{
				return;
			}
			client.NoDelay = true;
			lock (m_Clients)
			{
				m_Clients.Add(client);
			}
			m_Log.WriteLine("client connected from " + client.Client.RemoteEndPoint);
			Thread reader = new Thread(() => ReadLoop(client));
			reader.IsBackground = true;
			reader.Start();
		}
	}

	void ReadLoop(TcpClient client)
	{
		NetFrameBuffer frames = new NetFrameBuffer();
		byte[] buffer = new byte[16 * 1024];
		try
		{
			NetworkStream stream = client.GetStream();
			int read;
			while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
			{
				frames.Append(buffer, 0, read);
				ushort id;
				byte[] body;
				while (frames.TryTake(out id, out body))
				{
					object msg = m_Serialize.Deserialize(id, body, 0, body.Length);
					if (msg == null)
					{
						m_Out.WriteLine("? {\"id\":" + id + ",\"bytes\":" + body.Length + "}");
						continue;
					}
					string line = m_Json.ToLine(msg);
					// a message's replies go out together: a line sent meanwhile (stdin, SendToAll) waits until they are written
					lock (client)
					{
						m_Out.WriteLine(line);
						foreach (string reply in m_Replies.RepliesTo(msg.GetType().Name, line))
						{
							Send(client, m_Json.FromLine(reply));
						}
						lock (m_Waiting)
						{
							foreach (object waiting in m_Waiting)
							{
								Send(client, waiting);
							}
							m_Waiting.Clear();
						}
					}
				}
			}
		}
		catch (Exception e)
		{
			if (!(e is IOException || e is ObjectDisposedException || e is SocketException))
			{
				m_Log.WriteLine("error: " + e);
			}
		}
		lock (m_Clients)
		{
			m_Clients.Remove(client);
		}
		client.Close();
		m_Log.WriteLine("client gone");
	}
}
