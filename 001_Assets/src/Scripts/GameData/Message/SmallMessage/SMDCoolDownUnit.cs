/*
 * Carries one entry as a protobuf-net message: an int m_nCdId, a long m_nCdStartTime and an int
 * m_nCdTime. Each is optional and is marked present only when set through its property.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDCoolDownUnit
	{
		public int _m_nCdId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"m_nCdId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_nCdId
		{
			get { return _m_nCdId; }
			set
			{
				_m_nCdId = value;
				m_nCdIdHasVal = true;
			}
		}
		public bool m_nCdIdSpecified
		{
			get { return m_nCdIdHasVal; }
		}
		internal bool m_nCdIdHasVal;
		/// <summary>
		/// Unlike the two int fields around it, this one is a long, so callers reading it back must
		/// not narrow it to int.
		/// </summary>
		public long _m_nCdStartTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_nCdStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long m_nCdStartTime
		{
			get { return _m_nCdStartTime; }
			set
			{
				_m_nCdStartTime = value;
				m_nCdStartTimeHasVal = true;
			}
		}
		public bool m_nCdStartTimeSpecified
		{
			get { return m_nCdStartTimeHasVal; }
		}
		internal bool m_nCdStartTimeHasVal;
		public int _m_nCdTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"m_nCdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_nCdTime
		{
			get { return _m_nCdTime; }
			set
			{
				_m_nCdTime = value;
				m_nCdTimeHasVal = true;
			}
		}
		public bool m_nCdTimeSpecified
		{
			get { return m_nCdTimeHasVal; }
		}
		internal bool m_nCdTimeHasVal;
	}
}
