/*
 * Protobuf-net message describing one shop entry through eight optional int32 fields at tags 1 to
 * 8, all written as TwosComplement varints. Each property setter stores into a public backing
 * field and raises an internal HasVal flag, read back through its Specified property. Protobuf-net
 * writes only flagged fields, so an entry with just GoodsId and Price assigned carries tags 1 and
 * 4 alone.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class ShopGoodsInfo
	{
		/// <summary>
		/// Setting _GoodsId directly leaves GoodsIdSpecified false, so the value is not serialized.
		/// </summary>
		public int _GoodsId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"GoodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GoodsId
		{
			get { return _GoodsId; }
			set
			{
				_GoodsId = value;
				GoodsIdHasVal = true;
			}
		}
		public bool GoodsIdSpecified
		{
			get { return GoodsIdHasVal; }
		}
		internal bool GoodsIdHasVal;
		public int _ItemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemId
		{
			get { return _ItemId; }
			set
			{
				_ItemId = value;
				ItemIdHasVal = true;
			}
		}
		public bool ItemIdSpecified
		{
			get { return ItemIdHasVal; }
		}
		internal bool ItemIdHasVal;
		public int _Count;
		/// <summary>
		/// A negative Count is sign-extended to 64 bits as a TwosComplement varint and takes ten
		/// bytes after the key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Count
		{
			get { return _Count; }
			set
			{
				_Count = value;
				CountHasVal = true;
			}
		}
		public bool CountSpecified
		{
			get { return CountHasVal; }
		}
		internal bool CountHasVal;
		public int _Price;
		/// <summary>
		/// With Price set to 300, the field is written as the key 0x20 followed by the varint 0xAC
		/// 0x02, three bytes in all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Price
		{
			get { return _Price; }
			set
			{
				_Price = value;
				PriceHasVal = true;
			}
		}
		public bool PriceSpecified
		{
			get { return PriceHasVal; }
		}
		internal bool PriceHasVal;
		public int _Discount;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Discount
		{
			get { return _Discount; }
			set
			{
				_Discount = value;
				DiscountHasVal = true;
			}
		}
		public bool DiscountSpecified
		{
			get { return DiscountHasVal; }
		}
		internal bool DiscountHasVal;
		public int _MoneyType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MoneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MoneyType
		{
			get { return _MoneyType; }
			set
			{
				_MoneyType = value;
				MoneyTypeHasVal = true;
			}
		}
		public bool MoneyTypeSpecified
		{
			get { return MoneyTypeHasVal; }
		}
		internal bool MoneyTypeHasVal;
		public int _VipLvl;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"VipLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int VipLvl
		{
			get { return _VipLvl; }
			set
			{
				_VipLvl = value;
				VipLvlHasVal = true;
			}
		}
		public bool VipLvlSpecified
		{
			get { return VipLvlHasVal; }
		}
		internal bool VipLvlHasVal;
		public int _VipVisible;
		/// <summary>
		/// Assigning 0 through the property still raises the flag, so VipVisibleSpecified separates
		/// an explicit 0 from a value that was never sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"VipVisible", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int VipVisible
		{
			get { return _VipVisible; }
			set
			{
				_VipVisible = value;
				VipVisibleHasVal = true;
			}
		}
		public bool VipVisibleSpecified
		{
			get { return VipVisibleHasVal; }
		}
		internal bool VipVisibleHasVal;
	}
}
