/*
 * Message 2276 carries one required int result. ResultSpecified reports whether the setter has
 * run.
 */
using ProtoBuf;

namespace Shark
{
	// 商店刷新回复
	[global::MessageAttribute((ushort)2276)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShopRefresh_Ret
	{
		private bool ResultHasVal;
		public int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get {return _Result;}
			set {_Result = value;
			ResultHasVal = true;}
		}
		public bool ResultSpecified { get {_ = Result; return ResultHasVal;} }
	}
}
