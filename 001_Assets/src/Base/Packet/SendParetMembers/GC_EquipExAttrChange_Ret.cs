/*
 * Carries two SMDEquipItem objects and a bool as required protobuf-net fields 1 to 3 of message
 * number 224. Each setter raises a private flag for its own field.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)224)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_EquipExAttrChange_Ret
	{
		private bool EquipStartItemHasVal = false;
		public SMDEquipItem _EquipStartItem;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public SMDEquipItem EquipStartItem
		{
			get { return _EquipStartItem; }
			set { _EquipStartItem = value;EquipStartItemHasVal = true; }
		}
		public bool EquipStartItemSpecified
		{
			// For these reference fields the Specified check needs both a setter call and a
			// non-null value, so assigning null reports false.
			get { return (this.EquipStartItem != null && EquipStartItemHasVal); }
		}

		private bool EquipEndItemHasVal = false;
		public SMDEquipItem _EquipEndItem;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public SMDEquipItem EquipEndItem
		{
			get { return _EquipEndItem; }
			set { _EquipEndItem = value;EquipEndItemHasVal = true; }
		}
		public bool EquipEndItemSpecified
		{
			get { return (this.EquipEndItem != null && EquipEndItemHasVal); }
		}

		private bool SuccHasVal = false;
		/// <summary>
		/// Succ is written even when false because it is required.
		/// </summary>
		public bool _Succ;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public bool Succ
		{
			get { return _Succ; }
			set { _Succ = value;SuccHasVal = true; }
		}
		public bool SuccSpecified
		{
			get { return (this.Succ != null && SuccHasVal); }
		}

	}
}
