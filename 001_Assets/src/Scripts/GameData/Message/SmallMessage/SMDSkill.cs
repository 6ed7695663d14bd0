/*
 * Protobuf-net message pairing optional int32 ExId and Level at tags 1 and 2. Assigning either
 * through its property flags it for writing, even when the value is 0.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDSkill
	{
		public int _ExId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ExId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ExId
		{
			get { return _ExId; }
			set
			{
				_ExId = value;
				ExIdHasVal = true;
			}
		}
		public bool ExIdSpecified
		{
			get { return ExIdHasVal; }
		}
		internal bool ExIdHasVal;
		public int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	}
}
