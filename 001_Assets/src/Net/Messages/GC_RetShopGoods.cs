/*
 * Message 2274 describes one shop. It carries the shop id, the refresh timing as a type code and
 * an int time, whether a manual refresh is allowed, the manual refresh cost as a money type and an
 * amount, and the list of goods. Each of the six scalar fields pairs a public backing field with a
 * private flag set by the property setter. The goods list is a plain repeated field.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 商店商品列表
	[global::MessageAttribute((ushort)2274)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RetShopGoods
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

		/// <summary>
		/// RefreshTimeType and RefreshTime are separate fields, 2 and 3. This class neither
		/// combines them nor states what unit RefreshTime uses.
		/// </summary>
		private bool RefreshTimeTypeHasVal;
		public int _RefreshTimeType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int RefreshTimeType
		{
			get {return _RefreshTimeType;}
			set {_RefreshTimeType = value;
			RefreshTimeTypeHasVal = true;}
		}
		public bool RefreshTimeTypeSpecified { get {_ = RefreshTimeType; return RefreshTimeTypeHasVal;} }

		private bool RefreshTimeHasVal;
		public int _RefreshTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int RefreshTime
		{
			get {return _RefreshTime;}
			set {_RefreshTime = value;
			RefreshTimeHasVal = true;}
		}
		public bool RefreshTimeSpecified { get {_ = RefreshTime; return RefreshTimeHasVal;} }

		private bool CanRefreshByHandHasVal;
		public bool _CanRefreshByHand;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public bool CanRefreshByHand
		{
			get {return _CanRefreshByHand;}
			set {_CanRefreshByHand = value;
			CanRefreshByHandHasVal = true;}
		}
		public bool CanRefreshByHandSpecified { get {_ = CanRefreshByHand; return CanRefreshByHandHasVal;} }

		/// <summary>
		/// HandRefreshMoneyType and HandRefreshMoneyNum are carried as sent, even when
		/// CanRefreshByHand is false.
		/// </summary>
		private bool HandRefreshMoneyTypeHasVal;
		public int _HandRefreshMoneyType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int HandRefreshMoneyType
		{
			get {return _HandRefreshMoneyType;}
			set {_HandRefreshMoneyType = value;
			HandRefreshMoneyTypeHasVal = true;}
		}
		public bool HandRefreshMoneyTypeSpecified { get {_ = HandRefreshMoneyType; return HandRefreshMoneyTypeHasVal;} }

		private bool HandRefreshMoneyNumHasVal;
		public int _HandRefreshMoneyNum;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int HandRefreshMoneyNum
		{
			get {return _HandRefreshMoneyNum;}
			set {_HandRefreshMoneyNum = value;
			HandRefreshMoneyNumHasVal = true;}
		}
		public bool HandRefreshMoneyNumSpecified { get {_ = HandRefreshMoneyNum; return HandRefreshMoneyNumHasVal;} }

		/// <summary>
		/// GoodsList starts empty and has no Specified property, so an empty list is how zero goods
		/// appear.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, TypeName = "Shark.ShopGoodsInfo")]
		public List<ShopGoodsInfo> GoodsList = new List<ShopGoodsInfo>();
	}
}
