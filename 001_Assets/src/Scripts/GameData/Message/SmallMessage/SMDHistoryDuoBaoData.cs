/*
 * Stores one history entry as a protobuf-net message with one int and two strings, each flagged as
 * present only when assigned through its property.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 夺宝记录的一条：谁（Name）夺得了什么（ItemId, ItemName）
	[global::ProtoBuf.ProtoContract()]
	public class SMDHistoryDuoBaoData
	{
		public int _ItemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

		/// <summary>
		/// Both strings start as empty strings, not null, so reading ItemName or Name on a fresh
		/// instance gives "" until null is assigned, while the Specified flag still reports false.
		/// </summary>
		public string _ItemName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ItemName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ItemName
		{
			get { return _ItemName; }
			set
			{
				_ItemName = value;
				ItemNameHasVal = true;
			}
		}
		public bool ItemNameSpecified
		{
			get { return ItemNameHasVal; }
		}
		internal bool ItemNameHasVal;

		public string _Name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set
			{
				_Name = value;
				NameHasVal = true;
			}
		}
		public bool NameSpecified
		{
			get { return NameHasVal; }
		}
		internal bool NameHasVal;
	}
}
