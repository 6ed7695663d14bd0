using System;
using System.Net.Sockets;
using System.Threading;

namespace Shark
{
	// The TCP transport under NetWorkHelper: one connection to the game server, whole frames out (NetFrameBuffer.Pack),
	// raw bytes in. tcpClient is null while no connection is open.
	public class NettyWorkHelper
	{
		static NettyWorkHelper s_Instance = new NettyWorkHelper();
		public static NettyWorkHelper Instance { get { return s_Instance; } }

		public TcpClient tcpClient;

		readonly object m_SendLock = new object();
		readonly byte[] m_ReadBuffer = new byte[16 * 1024];

		// Opens the connection; returns null when it is open, else why it failed.
		public string Connect(string ip, int port, int timeoutMs)
		{
			Close();
			TcpClient client = new TcpClient();
			try
			{
				if (!client.ConnectAsync(ip, port).Wait(timeoutMs))
				{
					client.Close();
					return "connect to " + ip + ":" + port + " timed out";
				}
			}
			catch (Exception e)
			{
				client.Close();
				Exception inner = e is AggregateException && e.InnerException != null ? e.InnerException : e;
				return inner.Message;
			}
			client.NoDelay = true;
			tcpClient = client;
			return null;
		}

		// Closes the connection; true when one was open.
		public bool Close()
		{
			TcpClient client = tcpClient;
			tcpClient = null;
			if (client == null)
			{
				return false;
			}
			client.Close();
			return true;
		}

		// Writes one frame; false when no connection is open or the write failed.
		public bool Send(byte[] frame)
		{
			TcpClient client = tcpClient;
			if (client == null)
			{
				return false;
			}
			try
			{
				lock (m_SendLock)
				{
					client.GetStream().Write(frame, 0, frame.Length);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		// Reads what has arrived, waiting up to waitMicroseconds for the first byte, into frames.
		// Returns the count of bytes read (0: nothing came), or -1 when the server closed the connection or it broke.
		public int Receive(NetFrameBuffer frames, int waitMicroseconds)
		{
			TcpClient client = tcpClient;
			if (client == null)
			{
				Thread.Sleep(waitMicroseconds / 1000);
				return 0;
			}
			try
			{
				Socket socket = client.Client;
				if (socket.Available == 0 && !socket.Poll(waitMicroseconds, SelectMode.SelectRead))
				{
					return 0;
				}
				int total = 0;
				do
				{
					int read = socket.Receive(m_ReadBuffer, 0, m_ReadBuffer.Length, SocketFlags.None);
					if (read <= 0)
					{
						return -1;
					}
					frames.Append(m_ReadBuffer, 0, read);
					total += read;
				}
				while (socket.Available > 0);
				return total;
			}
			catch (SocketException)
			{
				return -1;
			}
			catch (ObjectDisposedException)
			{
				return -1;
			}
		}
	}
}
