/*
 * A protobuf-net message of three optional fields: TabId, BuyCount and the long ItemValidTime.
 * Each setter also raises the field's HasVal flag, and the matching Specified property exposes
 * that flag, which protobuf-net reads to decide whether to write the field at all.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class RelicShopData
	{
		public int _TabId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TabId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TabId
		{
			get { return _TabId; }
			set
			{
				_TabId = value;
				// Assigning even 0 raises the flag, so an explicit zero is written, while a field
				// never assigned is left out of the message.
				TabIdHasVal = true;
			}
		}
		public bool TabIdSpecified
		{
			get { return TabIdHasVal; }
		}
		internal bool TabIdHasVal;
		public int _BuyCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"BuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BuyCount
		{
			get { return _BuyCount; }
			set
			{
				_BuyCount = value;
				BuyCountHasVal = true;
			}
		}
		public bool BuyCountSpecified
		{
			get { return BuyCountHasVal; }
		}
		internal bool BuyCountHasVal;
		public long _ItemValidTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ItemValidTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long ItemValidTime
		{
			get { return _ItemValidTime; }
			set
			{
				_ItemValidTime = value;
				ItemValidTimeHasVal = true;
			}
		}
		public bool ItemValidTimeSpecified
		{
			get { return ItemValidTimeHasVal; }
		}
		internal bool ItemValidTimeHasVal;
	}
}
