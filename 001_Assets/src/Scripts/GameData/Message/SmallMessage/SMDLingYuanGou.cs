/*
 * Holds an int Id, an int state and a long buytime under tags 1 to 3 as a protobuf-net message,
 * each flagged as present when assigned through its property.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDLingYuanGou
	{
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get { return IdHasVal; }
		}
		internal bool IdHasVal;
		/// <summary>
		/// Nothing here limits state to a set of values, so any int that is received is stored
		/// unchecked.
		/// </summary>
		public int _state;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set
			{
				_state = value;
				stateHasVal = true;
			}
		}
		public bool stateSpecified
		{
			get { return stateHasVal; }
		}
		internal bool stateHasVal;
		/// <summary>
		/// buytime is the only long here; reading it into an int truncates anything past
		/// 2147483647.
		/// </summary>
		public long _buytime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buytime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long buytime
		{
			get { return _buytime; }
			set
			{
				_buytime = value;
				buytimeHasVal = true;
			}
		}
		public bool buytimeSpecified
		{
			get { return buytimeHasVal; }
		}
		internal bool buytimeHasVal;
	}
}
