using System;

namespace Shark
{
	// The framing of the game's TCP stream, both ways:
	//   4 bytes  length of the rest of the frame (big-endian, = 2 + body length)
	//   2 bytes  message id (big-endian), the [Message] id of the message class
	//   n bytes  protobuf body (ProtoNetSerialize)
	// Pack builds one frame; a NetFrameBuffer gathers the bytes read from a stream and hands out whole frames.
	public class NetFrameBuffer
	{
		public const int LengthSize = 4;
		public const int IdSize = 2;

		byte[] m_Data = new byte[64 * 1024];
		int m_Count;

		public static byte[] Pack(ushort id, byte[] body)
		{
			int bodyLength = body == null ? 0 : body.Length;
			int rest = IdSize + bodyLength;
			byte[] frame = new byte[LengthSize + rest];
			frame[0] = (byte)(rest >> 24);
			frame[1] = (byte)(rest >> 16);
			frame[2] = (byte)(rest >> 8);
			frame[3] = (byte)rest;
			frame[4] = (byte)(id >> 8);
			frame[5] = (byte)id;
			if (bodyLength > 0)
			{
				Buffer.BlockCopy(body, 0, frame, LengthSize + IdSize, bodyLength);
			}
			return frame;
		}

		public void Append(byte[] bytes, int offset, int count)
		{
			if (m_Count + count > m_Data.Length)
			{
				byte[] bigger = new byte[Math.Max(m_Data.Length * 2, m_Count + count)];
				Buffer.BlockCopy(m_Data, 0, bigger, 0, m_Count);
				m_Data = bigger;
			}
			Buffer.BlockCopy(bytes, offset, m_Data, m_Count, count);
			m_Count += count;
		}

		// Takes the first whole frame off the buffer: its id and a copy of its body. False while no whole frame is there.
		public bool TryTake(out ushort id, out byte[] body)
		{
			id = 0;
			body = null;
			if (m_Count < LengthSize + IdSize)
			{
				return false;
			}
			int rest = (m_Data[0] << 24) | (m_Data[1] << 16) | (m_Data[2] << 8) | m_Data[3];
			if (rest < IdSize)
			{
				throw new InvalidOperationException("bad frame length " + rest);
			}
			if (m_Count < LengthSize + rest)
			{
				return false;
			}
			id = (ushort)((m_Data[4] << 8) | m_Data[5]);
			body = new byte[rest - IdSize];
			Buffer.BlockCopy(m_Data, LengthSize + IdSize, body, 0, body.Length);
			int used = LengthSize + rest;
			m_Count -= used;
			Buffer.BlockCopy(m_Data, used, m_Data, 0, m_Count);
			return true;
		}

		public void Clear()
		{
			m_Count = 0;
		}
	}
}
