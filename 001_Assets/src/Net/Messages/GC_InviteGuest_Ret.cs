/*
 * Message 2263 returns one int result as field 1. Once the setter runs, Ret_TypeSpecified stays
 * true, because nothing clears the flag.
 */
using ProtoBuf;

namespace Shark
{
	// 邀请宾客回复
	[global::MessageAttribute((ushort)2263)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_InviteGuest_Ret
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
