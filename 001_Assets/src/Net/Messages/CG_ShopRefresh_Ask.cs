/*
 * Manual shop refresh request naming the shop type; ShopTypeIdSpecified stays false until the
 * property setter is used.
 */
using ProtoBuf;

namespace Shark
{
	// 手动刷新商店
	[global::MessageAttribute((ushort)2286)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ShopRefresh_Ask
	{
		private bool ShopTypeIdHasVal;
		public int _ShopTypeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ShopTypeId
		{
			get {return _ShopTypeId;}
			set {_ShopTypeId = value;
			ShopTypeIdHasVal = true;}
		}
		public bool ShopTypeIdSpecified { get {_ = ShopTypeId; return ShopTypeIdHasVal;} }
	}
}
