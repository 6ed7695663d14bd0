/*
 * Carries one SMDEquipItem as nested protobuf field 1 under message number 481; EquipItemSpecified
 * needs both a setter call and a non-null item.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)481)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UpdateEquip
	{
		private bool EquipItemHasVal;
		public SMDEquipItem _EquipItem;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "EquipItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDEquipItem EquipItem
		{
			get { return this._EquipItem; }
			set {EquipItemHasVal = true;  this._EquipItem = value; }
		}
		public bool EquipItemSpecified
		{
			get { return this.EquipItem!=null && this.EquipItemHasVal;  }
		}
	}
}
