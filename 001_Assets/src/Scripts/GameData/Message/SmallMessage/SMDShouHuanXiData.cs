/*
 * Protobuf-net message with two optional int32 fields, Level and ActiveTime, at tags 1 and 2, each
 * marked specified only when its property setter runs.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDShouHuanXiData
	{
		public int _Level;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get { return LevelHasVal; }
		}
		internal bool LevelHasVal;
		public int _ActiveTime;
		/// <summary>
		/// ActiveTime is written as a plain varint, so a value of 300 takes two bytes after the
		/// key, 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ActiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ActiveTime
		{
			get { return _ActiveTime; }
			set
			{
				_ActiveTime = value;
				ActiveTimeHasVal = true;
			}
		}
		public bool ActiveTimeSpecified
		{
			get { return ActiveTimeHasVal; }
		}
		internal bool ActiveTimeHasVal;
	}
}
