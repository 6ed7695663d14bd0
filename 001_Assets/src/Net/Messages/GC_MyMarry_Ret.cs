/*
 * Message 2266 carries one int result code under tag 1. The private flag behind Ret_TypeSpecified
 * starts false and is set by the setter.
 */
using ProtoBuf;

namespace Shark
{
	// 求婚回复
	[global::MessageAttribute((ushort)2266)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_MyMarry_Ret
	{
		private bool Ret_TypeHasVal;
		public int _Ret_Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Ret_Type
		{
			get {return _Ret_Type;}
			set {_Ret_Type = value;
			Ret_TypeHasVal = true;}
		}
		public bool Ret_TypeSpecified { get {_ = Ret_Type; return Ret_TypeHasVal;} }
	}
}
