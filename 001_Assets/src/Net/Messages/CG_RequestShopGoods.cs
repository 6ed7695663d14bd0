/*
 * Asks for one shop's goods by ShopId; ShopIdSpecified reads true only after ShopId is assigned
 * through its property.
 */
using ProtoBuf;

namespace Shark
{
	// 请求商店商品
	[global::MessageAttribute((ushort)2283)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestShopGoods
	{
		private bool ShopIdHasVal;
		public int _ShopId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ShopId
		{
			get {return _ShopId;}
			set {_ShopId = value;
			ShopIdHasVal = true;}
		}
		public bool ShopIdSpecified { get {_ = ShopId; return ShopIdHasVal;} }
	}
}
