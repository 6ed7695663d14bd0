/*
 * Wedding booking request with one TimeId; only the TimeId setter raises the TimeIdSpecified flag.
 */
using ProtoBuf;

namespace Shark
{
	// 预约婚礼
	[global::MessageAttribute((ushort)2293)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_OrderWedding_Ask
	{
		private bool TimeIdHasVal;
		public int _TimeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int TimeId
		{
			get {return _TimeId;}
			set {_TimeId = value;
			TimeIdHasVal = true;}
		}
		public bool TimeIdSpecified { get {_ = TimeId; return TimeIdHasVal;} }
	}
}
