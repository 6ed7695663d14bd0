/*
 * Message 2275 answers a purchase with a bool success flag, an int result code, the item id and an
 * int limit count. Each is a required field with a presence flag.
 */
using ProtoBuf;

namespace Shark
{
	// 商店购买回复
	[global::MessageAttribute((ushort)2275)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShopBuy_Ret
	{
		private bool SuccHasVal;
		public bool _Succ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool Succ
		{
			get {return _Succ;}
			set {_Succ = value;
			SuccHasVal = true;}
		}
		public bool SuccSpecified { get {_ = Succ; return SuccHasVal;} }

		/// <summary>
		/// Succ and shopBuyResult are separate fields, so a reply can carry a false success flag
		/// together with any result code. Neither value is derived from the other.
		/// </summary>
		private bool shopBuyResultHasVal;
		public int _shopBuyResult;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int shopBuyResult
		{
			get {return _shopBuyResult;}
			set {_shopBuyResult = value;
			shopBuyResultHasVal = true;}
		}
		public bool shopBuyResultSpecified { get {_ = shopBuyResult; return shopBuyResultHasVal;} }

		private bool shopItemidHasVal;
		public int _shopItemid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int shopItemid
		{
			get {return _shopItemid;}
			set {_shopItemid = value;
			shopItemidHasVal = true;}
		}
		public bool shopItemidSpecified { get {_ = shopItemid; return shopItemidHasVal;} }

		/// <summary>
		/// shopItemLimitNum is a plain int kept as sent; nothing here checks it against a purchase
		/// count.
		/// </summary>
		private bool shopItemLimitNumHasVal;
		public int _shopItemLimitNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int shopItemLimitNum
		{
			get {return _shopItemLimitNum;}
			set {_shopItemLimitNum = value;
			shopItemLimitNumHasVal = true;}
		}
		public bool shopItemLimitNumSpecified { get {_ = shopItemLimitNum; return shopItemLimitNumHasVal;} }
	}
}
