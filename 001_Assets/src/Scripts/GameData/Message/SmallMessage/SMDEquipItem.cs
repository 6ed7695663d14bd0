/*
 * Carries one equipment record as a protobuf-net message with fifteen optional scalar fields
 * tagged 1 to 15: eleven ints, three longs and one bool. Each field has the same shape: a public
 * backing field, a property whose setter stores the value and sets an internal HasVal flag, and a
 * read-only Specified property that returns that flag. ItemGuid and ItemId sit under tags 1 and 2,
 * as in SMDComItem. ItemBind, ItemData and ItemDealCd use tags 11 to 13 here but 5, 7 and 8 there,
 * so the two types cannot be decoded as each other.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDEquipItem
	{
		/// <summary>
		/// Because the flag is set in the setter, object initializers and deserialization through
		/// the property both mark the field, but assignments to _ItemGuid do not.
		/// </summary>
		public long _ItemGuid;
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
		/// Only reads the flag and has no setter, so once ItemGuid has been assigned the flag stays
		/// true unless the internal field is reset.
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
		public int _StarCount;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"StarCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StarCount
		{
			get { return _StarCount; }
			set
			{
				_StarCount = value;
				StarCountHasVal = true;
			}
		}
		public bool StarCountSpecified
		{
			get { return StarCountHasVal; }
		}
		internal bool StarCountHasVal;
		/// <summary>
		/// AttrAndValue1 to AttrAndValue6 are six independent ints under tags 4 to 9; nothing in
		/// this class combines, splits or checks them.
		/// </summary>
		public int _AttrAndValue1;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AttrAndValue1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AttrAndValue1
		{
			get { return _AttrAndValue1; }
			set
			{
				_AttrAndValue1 = value;
				AttrAndValue1HasVal = true;
			}
		}
		public bool AttrAndValue1Specified
		{
			get { return AttrAndValue1HasVal; }
		}
		internal bool AttrAndValue1HasVal;
		public int _AttrAndValue2;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AttrAndValue2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AttrAndValue2
		{
			get { return _AttrAndValue2; }
			set
			{
				_AttrAndValue2 = value;
				AttrAndValue2HasVal = true;
			}
		}
		public bool AttrAndValue2Specified
		{
			get { return AttrAndValue2HasVal; }
		}
		internal bool AttrAndValue2HasVal;
		public int _AttrAndValue3;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"AttrAndValue3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AttrAndValue3
		{
			get { return _AttrAndValue3; }
			set
			{
				_AttrAndValue3 = value;
				AttrAndValue3HasVal = true;
			}
		}
		public bool AttrAndValue3Specified
		{
			get { return AttrAndValue3HasVal; }
		}
		internal bool AttrAndValue3HasVal;
		public int _AttrAndValue4;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AttrAndValue4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AttrAndValue4
		{
			get { return _AttrAndValue4; }
			set
			{
				_AttrAndValue4 = value;
				AttrAndValue4HasVal = true;
			}
		}
		public bool AttrAndValue4Specified
		{
			get { return AttrAndValue4HasVal; }
		}
		internal bool AttrAndValue4HasVal;
		public int _AttrAndValue5;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"AttrAndValue5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AttrAndValue5
		{
			get { return _AttrAndValue5; }
			set
			{
				_AttrAndValue5 = value;
				AttrAndValue5HasVal = true;
			}
		}
		public bool AttrAndValue5Specified
		{
			get { return AttrAndValue5HasVal; }
		}
		internal bool AttrAndValue5HasVal;
		public int _AttrAndValue6;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"AttrAndValue6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AttrAndValue6
		{
			get { return _AttrAndValue6; }
			set
			{
				_AttrAndValue6 = value;
				AttrAndValue6HasVal = true;
			}
		}
		public bool AttrAndValue6Specified
		{
			get { return AttrAndValue6HasVal; }
		}
		internal bool AttrAndValue6HasVal;
		/// <summary>
		/// ActiveTime sits under tag 10, and its key is (10 &lt;&lt; 3) | 0 = 80, which takes one
		/// byte, as it does for every tag here up to 15.
		/// </summary>
		public long _ActiveTime;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ActiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long ActiveTime
		{
			get { return _ActiveTime; }
			set
			{
				_ActiveTime = value;
				ActiveTimeHasVal = true;
			}
		}
		public bool ActiveTimeSpecified
		{
			get { return ActiveTimeHasVal; }
		}
		internal bool ActiveTimeHasVal;
		/// <summary>
		/// ItemBind is the only bool in this record; assigning false still sets ItemBindSpecified,
		/// so an explicit false is written while an untouched one is left out.
		/// </summary>
		public bool _ItemBind;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ItemBind", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
		public long _ItemData;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ItemData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		/// <summary>
		/// Negative ints under TwosComplement are sign-extended to 64 bits, so ItemDealCd = -1
		/// costs ten bytes on the wire rather than one.
		/// </summary>
		public int _ItemDealCd;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ItemDealCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		public int _BaoShiLevel;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"BaoShiLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BaoShiLevel
		{
			get { return _BaoShiLevel; }
			set
			{
				_BaoShiLevel = value;
				BaoShiLevelHasVal = true;
			}
		}
		public bool BaoShiLevelSpecified
		{
			get { return BaoShiLevelHasVal; }
		}
		internal bool BaoShiLevelHasVal;
		/// <summary>
		/// ShenBingLevel holds the highest tag, 15; a field added after it needs tag 16 or above,
		/// and (16 &lt;&lt; 3) = 128 takes a two-byte key.
		/// </summary>
		public int _ShenBingLevel;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"ShenBingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ShenBingLevel
		{
			get { return _ShenBingLevel; }
			set
			{
				_ShenBingLevel = value;
				ShenBingLevelHasVal = true;
			}
		}
		public bool ShenBingLevelSpecified
		{
			get { return ShenBingLevelHasVal; }
		}
		internal bool ShenBingLevelHasVal;
	}
}
