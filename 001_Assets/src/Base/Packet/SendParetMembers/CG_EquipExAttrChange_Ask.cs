/*
 * Carries two long values as protobuf-net fields 1 and 2 of message number 223. Each value has a
 * flag that turns true on the first assignment through its property.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)223)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EquipExAttrChange_Ask
	{
		private bool EquipStartGuidIdHasVal = false;
		public long _EquipStartGuidId;
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it holds 0, and decoding
		/// assigns through the property, which raises the flag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long EquipStartGuidId
		{
			get { return _EquipStartGuidId; }
			set { _EquipStartGuidId = value;EquipStartGuidIdHasVal = true; }
		}
		public bool EquipStartGuidIdSpecified
		{
			get { return (this.EquipStartGuidId != null && EquipStartGuidIdHasVal); }
		}

		private bool EquipEndGuidIdHasVal = false;
		public long _EquipEndGuidId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long EquipEndGuidId
		{
			get { return _EquipEndGuidId; }
			set { _EquipEndGuidId = value;EquipEndGuidIdHasVal = true; }
		}
		public bool EquipEndGuidIdSpecified
		{
			get { return (this.EquipEndGuidId != null && EquipEndGuidIdHasVal); }
		}

	}
}
