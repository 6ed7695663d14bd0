/*
 * Message 2277 carries one required bool, sucessed. False is also the default, so
 * sucessedSpecified tells a sent false apart from an unset one.
 */
using ProtoBuf;

namespace Shark
{
	// 出售回复
	[global::MessageAttribute((ushort)2277)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShopSell_Ret
	{
		private bool sucessedHasVal;
		public bool _sucessed;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool sucessed
		{
			get {return _sucessed;}
			set {_sucessed = value;
			sucessedHasVal = true;}
		}
		public bool sucessedSpecified { get {_ = sucessed; return sucessedHasVal;} }
	}
}
