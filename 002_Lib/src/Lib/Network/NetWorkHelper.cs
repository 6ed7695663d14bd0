using System;

namespace Shark
{
	// The client's connection to the game server, under NetworkSystem: it connects (to the main server, or to a guest
	// server such as the ladder's), encodes the messages sent (ProtoNetSerialize, framed as NetFrameBuffer says) and
	// decodes the frames received, handing each message to m_ActProcessData. The connect is done at once, on the
	// caller's thread: m_ActOnConnect runs before ConnectServer returns, ShowConnectFail when it fails.
	// A connection that the server closes or that breaks is reported through m_ActOnDisConnect(LostReason);
	// one that the client closes (Disconnect) through m_ActOnDisConnect(QuitReason).
	public class NetWorkHelper
	{
		public const string QuitReason = "clientQuit";
		public const string LostReason = "connectionLost";
		public const int ConnectTimeoutMs = 5000;
		// How long OnRecvMessage waits for the first byte when nothing has arrived.
		public const int RecvWaitMicroseconds = 1000;
		// m_GuestType while connected to a guest server (NetworkSystem.EGuestType.Type_Ladder).
		const int GuestTypeLadder = 1;

		static NetWorkHelper s_Instance = new NetWorkHelper();
		public static NetWorkHelper Instance { get { return s_Instance; } }

		public bool IsConnected { get; set; }
		public string Session { get; set; }
		public string TargetSession { get; set; }
		public string HostSession { get; set; }

		public string CurrentServerIp { get; set; }
		public int CurrentServerPort { get; set; }
		public string GuestServerIp { get; set; }
		public int GuestServerPort { get; set; }
		public int m_GuestType { get; set; }

		string m_MainServerIp;
		int m_MainServerPort;

		public Action m_ActOnConnect;
		public Action<string> m_ActOnDisConnect;
		public Action<object> m_ActProcessData;
		public Action<string> ShowConnectFail;
		public Action ResetConnect;

		int m_ReceivedBytes;
		public int ReceivedBytes { get { return m_ReceivedBytes; } }

		ProtoNetSerialize m_Serialize;
		readonly NetFrameBuffer m_Frames = new NetFrameBuffer();

		ProtoNetSerialize Serialize
		{
			get
			{
				if (m_Serialize == null)
				{
					ProtoNetSerialize serialize = new ProtoNetSerialize();
					serialize.Init();
					m_Serialize = serialize;
				}
				return m_Serialize;
			}
		}

		// Connects to ip:port; while no guest server is set, that is the main server.
		public void ConnectServer(string ip, int port)
		{
			if (string.IsNullOrEmpty(GuestServerIp))
			{
				m_MainServerIp = ip;
				m_MainServerPort = port;
			}
			CurrentServerIp = ip;
			CurrentServerPort = port;
			ConnectServer();
		}

		// (Re)connects to the current server.
		public void ConnectServer()
		{
			ProtoNetSerialize serialize = Serialize;
			NettyWorkHelper.Instance.Close();
			m_Frames.Clear();
			string error = NettyWorkHelper.Instance.Connect(CurrentServerIp, CurrentServerPort, ConnectTimeoutMs);
			if (error != null)
			{
				if (ShowConnectFail != null)
				{
					ShowConnectFail(error);
				}
				return;
			}
			if (m_ActOnConnect != null)
			{
				m_ActOnConnect();
			}
		}

		// Leaves the current server for the guest server (GuestServerIp/Port, already made current by the caller).
		public void ConectGuestServer()
		{
			m_GuestType = GuestTypeLadder;
			Disconnect();
			ConnectServer(GuestServerIp, GuestServerPort);
		}

		public bool IsMainServerIsCurrentServer()
		{
			return CurrentServerIp == m_MainServerIp && CurrentServerPort == m_MainServerPort;
		}

		public void SetMainServer2CurrentServer()
		{
			CurrentServerIp = m_MainServerIp;
			CurrentServerPort = m_MainServerPort;
		}

		public bool IsLeaveMainServer()
		{
			return !IsMainServerIsCurrentServer();
		}

		public void Disconnect()
		{
			if (NettyWorkHelper.Instance.Close())
			{
				m_Frames.Clear();
				if (m_ActOnDisConnect != null)
				{
					m_ActOnDisConnect(QuitReason);
				}
			}
		}

		public bool SendMessage(object msg)
		{
			return RealSendMessage(msg);
		}

		// Encodes and writes one message; false when there is no connection to write to.
		public bool RealSendMessage(object msg)
		{
			ushort id;
			byte[] body = Serialize.Serialize(msg, out id);
			if (NettyWorkHelper.Instance.Send(NetFrameBuffer.Pack(id, body)))
			{
				return true;
			}
			if (NettyWorkHelper.Instance.tcpClient != null)
			{
				LoseConnection();
			}
			return false;
		}

		// Reads what the server sent and hands each whole message to m_ActProcessData, in order.
		public void OnRecvMessage()
		{
			int read = NettyWorkHelper.Instance.Receive(m_Frames, RecvWaitMicroseconds);
			if (read < 0)
			{
				LoseConnection();
				return;
			}
			m_ReceivedBytes += read;
			ushort id;
			byte[] body;
			while (m_Frames.TryTake(out id, out body))
			{
				object msg = Serialize.Deserialize(id, body, 0, body.Length);
				if (msg == null)
				{
					UnityEngine.Debug.LogWarning("NetWorkHelper: no message class has id " + id + ", frame of " + body.Length + " bytes skipped");
					continue;
				}
				if (m_ActProcessData != null)
				{
					m_ActProcessData(msg);
				}
			}
		}

		void LoseConnection()
		{
			if (NettyWorkHelper.Instance.Close())
			{
				m_Frames.Clear();
				if (m_ActOnDisConnect != null)
				{
					m_ActOnDisConnect(LostReason);
				}
			}
		}
	}
}
