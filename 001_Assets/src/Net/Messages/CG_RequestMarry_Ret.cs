/*
 * Reply to a proposal carrying RetType as protobuf field 1, with a flag that the setter raises for
 * RetTypeSpecified.
 */
using ProtoBuf;

namespace Shark
{
	// 回复求婚
	[global::MessageAttribute((ushort)2285)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestMarry_Ret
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
