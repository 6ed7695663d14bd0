/*
 * Protobuf-net message with an optional int32 YuanShenLevel at tag 1 and an optional int64
 * YuanShenExp at tag 2, each flagged as specified only by its property setter.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDYuanShenData
	{
		public int _YuanShenLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"YuanShenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int YuanShenLevel
		{
			get { return _YuanShenLevel; }
			set
			{
				_YuanShenLevel = value;
				YuanShenLevelHasVal = true;
			}
		}
		public bool YuanShenLevelSpecified
		{
			get { return YuanShenLevelHasVal; }
		}
		internal bool YuanShenLevelHasVal;
		public long _YuanShenExp;
		/// <summary>
		/// YuanShenExp is a varint whose length grows by one byte per seven bits of value, so 300
		/// takes two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"YuanShenExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long YuanShenExp
		{
			get { return _YuanShenExp; }
			set
			{
				_YuanShenExp = value;
				YuanShenExpHasVal = true;
			}
		}
		public bool YuanShenExpSpecified
		{
			get { return YuanShenExpHasVal; }
		}
		internal bool YuanShenExpHasVal;
	}
}
