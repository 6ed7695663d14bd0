/*
 * Message 589 carrying lists of common items and equipment plus one required guid. Both lists
 * start empty, and protobuf-net adds decoded repeated entries to them. DeleteItemGuid follows the
 * setter-and-flag pattern.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::Message(589)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AddWarehouseItem
	{
		public GC_AddWarehouseItem()
		{
		}

		/// <summary>
		/// An empty list writes nothing, so the field is absent on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"AddItemList", TypeName = @"Shark.SMDComItem")]
		public List<SMDComItem> AddItemList = new List<SMDComItem>();

		[global::ProtoBuf.ProtoMember(2, Name=@"AddEquipList", TypeName = @"Shark.SMDEquipItem")]
		public List<SMDEquipItem> AddEquipList = new List<SMDEquipItem>();

		/// <summary>
		/// Writing this public field directly leaves DeleteItemGuidSpecified false.
		/// </summary>
		public long _DeleteItemGuid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"DeleteItemGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long DeleteItemGuid
		{
			get { return _DeleteItemGuid; }
			set 
			{
				_DeleteItemGuid = value;
				DeleteItemGuidHasVal = true;
			}
		}
		public bool DeleteItemGuidSpecified
		{
			get { var value = DeleteItemGuid; return DeleteItemGuidHasVal; }
		}

		bool DeleteItemGuidHasVal;

	}
}
