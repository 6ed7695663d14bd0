/*
 * Protobuf-net message with an optional int32 Camp at tag 1 and an optional int64 CaptureTime at
 * tag 2, each assigned through a setter that marks it as specified for writing.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDShenYuFlagData
	{
		public int _Camp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Camp
		{
			get { return _Camp; }
			set
			{
				_Camp = value;
				CampHasVal = true;
			}
		}
		public bool CampSpecified
		{
			get { return CampHasVal; }
		}
		internal bool CampHasVal;
		public long _CaptureTime;
		/// <summary>
		/// CaptureTime is a 64-bit TwosComplement varint, so values up to 127 take one byte and
		/// negatives take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CaptureTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CaptureTime
		{
			get { return _CaptureTime; }
			set
			{
				_CaptureTime = value;
				CaptureTimeHasVal = true;
			}
		}
		public bool CaptureTimeSpecified
		{
			get { return CaptureTimeHasVal; }
		}
		internal bool CaptureTimeHasVal;
	}
}
