/*
 * Message number 817 holding a single required int, RetType, in protobuf tag 1, with
 * RetTypeSpecified reporting whether its setter ran.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)817)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BagTreasure_Ret
	{
		private bool RetTypeHasVal;
		public int _RetType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int RetType
		{
			get {return _RetType;}
			set {_RetType = value;
			RetTypeHasVal = true;}
		}
		public bool RetTypeSpecified { get {_ = RetType; return RetTypeHasVal;} }

	}

}
