/*
 * Holds one item record as a protobuf-net message with nine optional scalar fields tagged 1 to 9.
 * Each field pairs a public backing field with a property. The property's setter stores the value
 * and raises an internal HasVal flag, and a read-only Specified property returns that flag, so
 * protobuf-net can tell an assigned value from a default. Flags are only set, never cleared, so a
 * property stays marked after it is assigned, even if it is later set back to zero.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDComItem
	{
		/// <summary>
		/// Writing this public backing field directly skips the flag, so ItemGuidSpecified stays
		/// false and the value is treated as unassigned.
		/// </summary>
		public long _ItemGuid;
		/// <summary>
		/// Tag numbers are the wire identity of each field; renumbering any of them leaves this
		/// type unable to read messages written with the old numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ItemGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long ItemGuid
		{
			get { return _ItemGuid; }
			set
			{
				_ItemGuid = value;
				ItemGuidHasVal = true;
			}
		}
		/// <summary>
		/// A fresh instance reports false here; assigning ItemGuid = 0 turns it true, so a zero
		/// that was set explicitly is still written.
		/// </summary>
		public bool ItemGuidSpecified
		{
			get { return ItemGuidHasVal; }
		}
		internal bool ItemGuidHasVal;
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
		public int _ItemCount;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemCount
		{
			get { return _ItemCount; }
			set
			{
				_ItemCount = value;
				ItemCountHasVal = true;
			}
		}
		public bool ItemCountSpecified
		{
			get { return ItemCountHasVal; }
		}
		internal bool ItemCountHasVal;
		public long _ItemAttr;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ItemAttr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long ItemAttr
		{
			get { return _ItemAttr; }
			set
			{
				_ItemAttr = value;
				ItemAttrHasVal = true;
			}
		}
		public bool ItemAttrSpecified
		{
			get { return ItemAttrHasVal; }
		}
		internal bool ItemAttrHasVal;
		public bool _ItemBind;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ItemBind", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool ItemBind
		{
			get { return _ItemBind; }
			set
			{
				_ItemBind = value;
				ItemBindHasVal = true;
			}
		}
		public bool ItemBindSpecified
		{
			get { return ItemBindHasVal; }
		}
		internal bool ItemBindHasVal;
		public int _CuiLianLevel;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"CuiLianLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CuiLianLevel
		{
			get { return _CuiLianLevel; }
			set
			{
				_CuiLianLevel = value;
				CuiLianLevelHasVal = true;
			}
		}
		public bool CuiLianLevelSpecified
		{
			get { return CuiLianLevelHasVal; }
		}
		internal bool CuiLianLevelHasVal;
		public long _ItemData;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ItemData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long ItemData
		{
			get { return _ItemData; }
			set
			{
				_ItemData = value;
				ItemDataHasVal = true;
			}
		}
		public bool ItemDataSpecified
		{
			get { return ItemDataHasVal; }
		}
		internal bool ItemDataHasVal;
		public int _ItemDealCd;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ItemDealCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemDealCd
		{
			get { return _ItemDealCd; }
			set
			{
				_ItemDealCd = value;
				ItemDealCdHasVal = true;
			}
		}
		public bool ItemDealCdSpecified
		{
			get { return ItemDealCdHasVal; }
		}
		internal bool ItemDealCdHasVal;
		/// <summary>
		/// DeletTime is a long encoded as a plain varint, so a negative value such as -1 takes the
		/// full ten bytes on the wire.
		/// </summary>
		public long _DeletTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"DeletTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long DeletTime
		{
			get { return _DeletTime; }
			set
			{
				_DeletTime = value;
				DeletTimeHasVal = true;
			}
		}
		public bool DeletTimeSpecified
		{
			get { return DeletTimeHasVal; }
		}
		internal bool DeletTimeHasVal;
	}
}
