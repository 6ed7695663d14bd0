/*
 * Shop purchase request with the item id, quantity and money type as required protobuf fields 1 to
 * 3, each backed by a public field and a private set flag.
 */
using ProtoBuf;

namespace Shark
{
	// 商店购买
	[global::MessageAttribute((ushort)2246)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ShopBuy_Ask
	{
		private bool shopItemIdHasVal;
		public int _shopItemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int shopItemId
		{
			get {return _shopItemId;}
			set {_shopItemId = value;
			shopItemIdHasVal = true;}
		}
		/// <summary>
		/// Each Specified property reads its value and returns the flag, so a fresh message reports
		/// false for all three until their setters run.
		/// </summary>
		public bool shopItemIdSpecified { get {_ = shopItemId; return shopItemIdHasVal;} }

		private bool shopItemNumHasVal;
		public int _shopItemNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int shopItemNum
		{
			get {return _shopItemNum;}
			set {_shopItemNum = value;
			shopItemNumHasVal = true;}
		}
		public bool shopItemNumSpecified { get {_ = shopItemNum; return shopItemNumHasVal;} }

		private bool moneyTypeHasVal;
		public int _moneyType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int moneyType
		{
			get {return _moneyType;}
			set {_moneyType = value;
			moneyTypeHasVal = true;}
		}
		public bool moneyTypeSpecified { get {_ = moneyType; return moneyTypeHasVal;} }
	}
}
